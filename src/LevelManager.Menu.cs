using UnityEngine;

/// <summary>
/// Locks menu buttons from the saved progress: LEVELS is the index of the level to play, so with
/// LEVELS = 2, children 0..2 (levels 1..3) are open, the rest locked.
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
            if (i>levno)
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
