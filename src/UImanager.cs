/*
 * Runs the level's UI flow. The game starts paused behind the tap-to-start panel, and taptostart
 * unpauses it and starts the player. The finish, fail, restart, next and skip handlers swap
 * panels, save progress under LEVELS and reload a scene. LF records that the fail panel was shown,
 * so a later levecplt shows the interstitial but no complete panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UImanager : MonoBehaviour
{
    public GameObject taptostartpanel;
    public GameObject levelcompletepanel;
    public GameObject levelfailpanel;
    public GameObject rankpanel;
    public GameObject skip;
    public Text myranktxt;
    public bool LF;

    private void Awake()
    {
        taptostartpanel.SetActive(true);

        
    }
    void Start()
    {
        // timeScale 0 freezes physics, scaled timers and deltaTime-based movement until taptostart
        // restores it to 1.
        Time.timeScale = 0f;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void taptostart()
    {
      
        
            
            taptostartpanel.SetActive(false);
            // Requires a playerm in the scene; run is set before time resumes.
            FindObjectOfType<playerm>().run = true;
            Time.timeScale = 1f;
            skip.SetActive(true);
            AdmobInterface.instance.ShowBanner();

        
        
       
        

    }
    public void levecplt()
    {
        skip.SetActive(false);
        
        if (LF == false)
        {


            levelcompletepanel.SetActive(true);
            FindObjectOfType<LEVELMANAGER>().levnotext.enabled = false;
        }

        AdmobInterface.instance.ShowInterstitialIE();
        
    }
    public void nextbutton()
    {
        
        // Saves the next index, so index 2 stores 3, and the reload lets LEVELMANAGER activate
        // that level in Awake.
        PlayerPrefs.SetInt("LEVELS", (FindObjectOfType<LEVELMANAGER>().levno) + 1);
        rankpanel.SetActive(false);
        levelcompletepanel.SetActive(false);
        
        
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
       
        AdmobInterface.instance.ShowBanner();
           
    }

    public void ranktext()
    {
        myranktxt.text = "#" + FindObjectOfType<finish>().myrank.ToString();
    }
    public void rankpanels()
    {
        rankpanel.SetActive(true);
    }

    public void pp()
    {
    }
    public void failpanel()

    {
       
            FindObjectOfType<LEVELMANAGER>().levnotext.enabled = false;

            levelcompletepanel.SetActive(false);

            levelfailpanel.SetActive(true);
       
        LF = true;
        
        AdmobInterface.instance.ShowInterstitialIE();



    }
    public void restartbuton()
    {
        

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        AdmobInterface.instance.ShowInterstitialIE();
    }



    public void AdsSkip()
    {
        // Skip runs only after the rewarded video calls back through TtadManager.
        AdmobInterface.instance.ShowRewardVideo(Skip);
    }
    public void Skip()
    {
        PlayerPrefs.SetInt("LEVELS", (FindObjectOfType<LEVELMANAGER>().levno) + 1);
        SceneManager.LoadScene("1");
      
        
    }
}
