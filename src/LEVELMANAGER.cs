/*
 * Activates the saved level from levels in Awake and shows its one-based number in levnotext every
 * frame; the saved index must stay below levels.Length.
 */
using UnityEngine;
using UnityEngine.UI;

public class LEVELMANAGER : MonoBehaviour
{
    public static LEVELMANAGER instance;

    public GameObject[] levels;

    public int levno;

    public Text levnotext;
    private void Awake()
    {
        instance = this;
        levno = PlayerPrefs.GetInt("LEVELS", 0);
        levels[levno].SetActive(true);
        
    }
    void Start()
    {
        
    }

    
    void Update()
    {
        levnotext.text = "关卡 " + (levno + 1).ToString();
    }
}
