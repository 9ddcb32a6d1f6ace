using UnityEngine;

/// <summary>
/// Locks menu buttons from the saved progress: with LEVELS = 3, children 0..2 (levels 1..3) are
/// open, the rest locked.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public int levno;

    private void Awake()
    {
        levno = PlayerPrefs.GetInt("LEVELS", 0); 
    }
    void Start()
    {
        LoadLevel();
    }

   

    void LoadLevel()
    {
        int levno = PlayerPrefs.GetInt("LEVELS",0);
        for (int i = 0; i < transform.childCount; i++)
        {
            // Level 1 is locked too while the saved value is 0.
            if (i+1>levno)
            {
                transform.GetChild(i).GetComponent<LevelItem>().Init(i + 1, true);
            }
            else
            {
                transform.GetChild(i).GetComponent<LevelItem>().Init(i + 1, false);
            }
        }
    }
}
