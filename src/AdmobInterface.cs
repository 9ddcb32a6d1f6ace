/*
 * Keeps one persistent ad front-end across scenes and forwards each show or hide request to the
 * TtadManager assigned in the inspector. Awake makes the first instance the static one and
 * destroys later copies, so UImanager reaches it through instance. A reward callback is passed on
 * to TtadManager, which holds it until its TestBackCall runs.
 */
using System.Collections;
using UnityEngine;


public class AdmobInterface : MonoBehaviour
{

    public static AdmobInterface instance;
    public string bannerID;
    public string fullID;
    public string videoID;
    [Header("Action")]
    public bool IsRewardVideoAvailable = true;
    public bool IsVideoAdsAvailable = true;
    public bool IsFullScreenAvailable = true;
    public BannerPosition bannerPosition;
    public TtadManager ttadManager;
    public bool IsBannerAvailable;

    [HideInInspector]
    public System.Action OnCompletedRewardVideo;
    [HideInInspector]
    public System.Action OnFailedRewardVideo;
    [HideInInspector]
    public System.Action OnCompletedFullScreen;


    public int AdOnVideo;
    public int AdOnFial;
    bool IsRemoveAds = false;
    private Coroutine maskCoroutine;
    private GameObject loadingMask;
    private bool isFinished;
    void Awake()
    {
        // Only the first copy survives scene loads, and a duplicate from a reloaded scene destroys
        // itself, so ttadManager must be set on that first copy.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject); //make sure instance of this object will not be destroyed while loading new scene
        }
        else if (instance != this)
        {
            Destroy(transform.gameObject);
        }
    }

    #region Register Event
    public void RegisterEvent(System.Action OnCompleted, System.Action OnFailed)
    {
        #region Initial parameter
        // Clearing first drops any earlier handlers, so only the pair from the latest call is
        // kept.
        this.OnCompletedRewardVideo = null;
        this.OnFailedRewardVideo = null;
        #endregion

        #region Regist event
        this.OnCompletedRewardVideo = OnCompleted;
        this.OnFailedRewardVideo = OnFailed;
        #endregion
    }

    public void RegisterEventFullScreen(System.Action OnCompleted, System.Action OnFailed)
    {
        // Only the completion handler is stored; the second argument is not kept.
        this.OnCompletedFullScreen = OnCompleted;
    }
    #endregion
    #region Banner
    public void ShowBanner()
    {
        // Shows the 600x90 banner through TtadManager; HideBanner closes the same slot.
        ttadManager.BannerBtnClick();
    }
    public void HideBanner()
    {

        ttadManager.BannerHidden();
    }

    public void ShowRect()
    {
        // The Rect methods drive the larger 600x500 banner slot instead.
        ttadManager.BannerBtnClickFK();
    }
    public void HiddenShowRect()
    {
        ttadManager.BannerHiddenFK();
    }

    #endregion

    #region interstitial
    public void ShowInterstitialIE()
    {
        ttadManager.InteractionBtnClick();
    }
    public void RemoveBanner()
    {

    }
    public void onInterstitialEvent(string eventName, string msg)
    {
        print("onInterstitialEvent");
    }
    #endregion
    #region Video
    public GameObject LoadingMask
    {
        get
        {
            if (loadingMask == null)
            {

            }
            return loadingMask;
        }
    }
    /// <summary>
    /// The callback runs only when TtadManager.TestBackCall is later called, and at most once.
    /// </summary>
    public void ShowRewardVideo(System.Action callback)
    {
        ttadManager.ShowRewardADClick(callback);
    }
    #endregion
    IEnumerator ShowMask()
    {
        yield return new WaitForSeconds(4f);


    }
    #region Reward Video
    private void onRewardedVideoEvent(string eventName, string msg)
    {
    }
    #endregion
    /// <summary>
    /// Numbered 0 to 9: ABSOLUTE first, then the positions row by row from top to bottom and left
    /// to right.
    /// </summary>
    public enum BannerPosition
    {
        ABSOLUTE = 0,
        TOP_LEFT = 1,
        TOP_CENTER = 2,
        TOP_RIGHT = 3,
        MIDDLE_LEFT = 4,
        MIDDLE_CENTER = 5,
        MIDDLE_RIGHT = 6,
        BOTTOM_LEFT = 7,
        BOTTOM_CENTER = 8,
        BOTTOM_RIGHT = 9
    }

}
