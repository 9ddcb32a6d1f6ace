/*
 * Bridges the game to native ad calls on the current Android activity. Start fetches the activity,
 * passes every slot ID through Init, then staggers the loading of the banner, interstitial, reward
 * and large-banner slots. Each public show, hide or load method forwards one named call to that
 * activity and skips it while jo is null. A reward request stores the caller's callback until
 * TestBackCall runs it once. Update also handles the back key, quitting only on a second press
 * within 1.5 seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TtadManager : MonoBehaviour
{
    AndroidJavaClass jc;
    AndroidJavaObject jo;
    private Action backCall;
    private string appid = "YOUR_APP_ID";
    private string bannerId_600_500 = "YOUR_BANNER_600_500_ID";//flat row banner ad space
    private string bannerId_600_90 = "YOUR_BANNER_600_90_ID";//flat banner ad space
    private string interaction_Id = "YOUR_INTERSTITIAL_ID";//flat screen ad space
    private string information_Id = "0";//flat information ad space
    private string reward_video_Id_H = "YOUR_REWARD_VIDEO_ID";
    private string reward_video_Id_V = "YOUR_REWARD_VIDEO_ID";
    private string fullScreen_video_Id_H = "0";
    private string fullScreen_video_Id_V = "0";
    private string Splash = "0";
    private int escapeTimes;
    private float scale;
    public void Start()
    {
        // Screen height over a 1920-pixel reference. On a 1080-pixel screen this gives 0.5625, and
        // LoadBannerFK sends (int)(200 * 0.5625) = 112.
        scale = Screen.height * 1.0f / 1920;
        print(scale);
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The argument order must match what the native Init expects, and Init runs before any
        // delayed Load call.
        jo.Call("Init", new object[] { appid, Splash, bannerId_600_500, bannerId_600_90, interaction_Id, information_Id, reward_video_Id_H, reward_video_Id_V, fullScreen_video_Id_H, fullScreen_video_Id_V });
        // Invoke finds methods by name, so renaming these methods breaks the calls without a
        // compile error; the loads fire at 0.2, 0.5, 0.8 and 1.0 seconds.
        Invoke("LoadBanner", 0.2f);
        Invoke("LoadInteraction", 0.5f);
        Invoke("LoadBannerFK", 1.0f);
        Invoke("LoadReward", 0.8f);
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (jo != null)
            {
                // The toast shows only on the first press of a pair.
                if (escapeTimes == 0)
					jo.Call("makeToast", new object[] { "再次按下返回退出!" });
            }
            escapeTimes++;
            // Started by name so the string overload of StopCoroutine below can address it.
            StartCoroutine("Wait");
            // The first press sets the count to 1 and a second press before Wait resets it sets 2,
            // which quits.
            if (escapeTimes > 1)
            {
                StopCoroutine("Wait");
                Application.Quit();
            }
        }
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.5f);
        escapeTimes = 0;
    }
    IEnumerator Delay(Action action, float timer)
    {
        yield return new WaitForSeconds(timer);
        action();
    }

    public void ShowSplash()
    {
        if (jo != null)
        {
            jo.Call("Splash", new object[] { gameObject.name });
            Debug.Log("Splash");
        }
    }
    public void skip()
    {
        SceneManager.LoadScene(0);
    }
    #region banner
    public void BannerBtnClick()
    {
        if (jo != null)
        {
            jo.Call("BannerloadExpressAd_600_90", new object[] { });
            Debug.Log("ad banner");
        }

    }
    public void LoadBanner()
    {

        if (jo != null)
        {
            jo.Call("Init_Banner600_90");
            Debug.Log("ad banner");
        }
    }
    public void BannerHidden()
    {
        if (jo != null)
        {
            jo.Call("CloseBanner600_90");
            Debug.Log("ad banner");
        }
    }

    public void BannerBtnClickFK()
    {
        if (jo != null)
        {
            jo.Call("BannerloadExpressAd_600_500_custom", new object[] { });
            Debug.Log("ad banner");
        }
    }
    public void LoadBannerFK()
    {
        if (jo != null)
        {
            // The last of the four integers scales with screen height; a 2400-pixel screen gives
            // 250.
            jo.Call("Init_Banner600_500", new object[] { 0, 0, 0, (int)(200 * scale) });
            Debug.Log("ad banner");
        }
    }
    public void BannerHiddenFK()
    {
        if (jo != null)
        {
            jo.Call("CloseBanner600_500_custom");
            Debug.Log("ad banner");
        }
    }



    #endregion
    #region reward_video
    public void ShowRewardADClick(Action action)
    {
        if (jo != null)
        {
            jo.Call("VRewardVideo", new object[] { });
            Debug.Log("ad video");
            // The callback is kept only when the native call was made, and a newer request
            // replaces one that has not fired.
            backCall = action;
        }

    }
    public void LoadReward()
    {
        if (jo != null)
        {
            // Passes this GameObject's name, so renaming the object changes the value the native
            // side receives.
            jo.Call("Init_VRewardVideo", new object[] { gameObject.name });
            Debug.Log("ad video");
        }
    }
    public void LoadInteraction()
    {
        if (jo != null)
        {
            jo.Call("Init_Interaction", new object[] { });
            Debug.Log("ad video");
        }
    }
    #endregion
    #region inter
    public void InteractionBtnClick()
    {
        if (jo != null)
        {
            jo.Call("InteractionloadAd", new object[] { });
            Debug.Log("ad inter");
        }
    }
    public void LoadInformation()
    {
        if (jo != null)
        {
            jo.Call("Init_FkInformation", new object[] { });
            Debug.Log("ad inter");
        }
    }
    public void ShowInformation2()
    {
        if (jo != null)
        {
            jo.Call("OkFKInformation_custom", new object[] { });
            Debug.Log("ad inter");
        }
    }
    public void HideInformation2()
    {
        if (jo != null)
        {
            jo.Call("CloseFkInformation_custom", new object[] { });
            Debug.Log("ad inter");
        }
    }
    public void inInformation()
    {
        if (jo != null)
        {
            jo.Call("OkFKInformation");
            Debug.Log("ad inter");
        }
    }
    public void InfoHidden()
    {
        if (jo != null)
        {
            jo.Call("CloseFkInformation");
            Debug.Log("ad inter");
        }
    }
    #endregion
    public void TestBackCall()
    {
        // Runs the stored callback once and clears it, so later calls without a new request do
        // nothing.
        if (backCall != null)
        {
            backCall();
            backCall = null;
        }
    }
}
