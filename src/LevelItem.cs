/*
 * Level-select button that Init labels with a number and locks or unlocks. Any click loads the
 * scene named 1, whatever number the button shows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour
{
    int LevelId;
    Button btn;
    Text btntxt;
    public int levno;
    private void Awake()
    {
        levno = PlayerPrefs.GetInt("LEVELS", 0);
        btn = GetComponent<Button>();
        // Requires a child named Text that holds a Text component; without it, Awake throws.
        btntxt = btn.transform.Find("Text").GetComponent<Text>();
        btn.onClick.AddListener(OnClick);
    }

    private void Update()
    {
        
    }
    public void Init(int levno, bool isLock)
    {
        LevelId = levno;
        if (isLock == true)
        {
            btn.interactable = false;
            btntxt.text = levno.ToString();
        }
        else
        {
            btn.interactable = true;
            btntxt.text = levno.ToString();
        }
    }
    void OnClick()
    {
        SceneManager.LoadScene("1");
    }
}
