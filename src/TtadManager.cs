/*
 * Connects a Unity scene to ad methods on the current Android activity through Unity's Java
 * bridge. Start gets the activity from UnityPlayer and passes the app id and every placement id to
 * its Init method. It then requests banner, interaction, information-flow and reward ads half a
 * second apart. The show and hide methods call named activity methods and are skipped while jo is
 * null. A reward callback is stored when the video is shown and run once by TestBackCall.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class TtadManager : MonoBehaviour
{
    /// <summary>
    /// jc and jo stay null until Start runs, so until then every null-checked ad call below does
    /// nothing.
    /// </summary>
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;
    //passed back callback
    private Action backCall;
    //media ad id
    private string appid = "YOUR_APP_ID";
    //Banner ad placement number
    private string bannerId_600_500 = "YOUR_BANNER_600_500_ID";
    private string bannerId_600_90 = "YOUR_BANNER_600_90_ID";
    //Interaction ad placement number
    private string interaction_Id = "YOUR_INTERACTION_ID";
    //Information flow ad slot number
    private string information_Id = "YOUR_INFORMATION_ID";
    //vertical and horizontal reward video ad ID
    private string reward_video_Id_H= "YOUR_REWARD_VIDEO_ID";
    private string reward_video_Id_V= "YOUR_REWARD_VIDEO_ID";
    //Full-screen video ad ID vertical and horizontal screen
    private string fullScreen_video_Id_H = "0";
    private string fullScreen_video_Id_V = "0";
    //Splash ad ID
    private string Splash = "0";

    // Start is called before the first frame update
    public void Start()
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The arguments are positional strings, so their order here must match the parameter order
        // of the activity's Init.
        jo.Call("Init", appid, Splash,
                    bannerId_600_500,
                    bannerId_600_90, 
                    interaction_Id,
                    information_Id,
                    reward_video_Id_H, 
                    reward_video_Id_V,
                    fullScreen_video_Id_H,
                    fullScreen_video_Id_V   
              );
        // Invoke looks the method up by its name string, so renaming LoadBanner or the other three
        // means changing these strings too; the delays run 0.5, 1.0, 1.5 and 2.0 seconds after
        // Start.
        Invoke("LoadBanner",0.5f);
        Invoke("LoadInteraction",1.0f);
        Invoke("LoadInformation", 1.5f);
        Invoke("LoadReward", 2.0f);
    }

    /// <summary>
    /// splash screen display
    /// </summary>
    public void ShowSplash()
    {
        if(jo!=null)
        {
            jo.Call("Splash",gameObject.name);
            Debug.Log("Splash");
        }
        
    }
    public void skip()
    {
        // Reloads the scene at build index 0.
        SceneManager.LoadScene(0);
    }
    /// <summary>
    /// Banner display
    /// </summary>
    public void BannerBtnClick()
    {
        if(jo!=null)
        {
            jo.Call("BannerloadExpressAd_600_90");
            Debug.Log("ad banner");
        }
        
    }
    public void LoadBanner()
    {
        //app comes to this interface to request
        if(jo!=null)
        {
            jo.Call("Init_Banner600_90");
            Debug.Log("ad banner");
        }
        

    }
    public void BannerHidden()
    {
        if(jo!=null)
        {
            jo.Call("CloseBanner600_90");
            Debug.Log("ad banner");
        }
    }
    public void ShowRewardADClick(Action action)
    {
        if(jo!=null)
        {
            jo.Call("VRewardVideo");
            Debug.Log("ad video");
            // The callback is stored only when jo exists, and a second call replaces any callback
            // that has not yet run.
            backCall = action;
        }
       
    }
    public void LoadReward()
    {
        if(jo!=null)
        {
            jo.Call("Init_VRewardVideo",gameObject.name);
            Debug.Log("ad video");
        }
    }
    public void LoadInteraction()
    {
        if(jo!=null)
        {
            jo.Call("Init_Interaction");
            Debug.Log("ad video");
        }
    }
    public void InteractionBtnClick()
    {
        if(jo!=null)
        {
            jo.Call("InteractionloadAd");
            Debug.Log("ad inter");
        }
    }
    public void LoadInformation()
    {
        if(jo!=null)
        {
            jo.Call("Init_FkInformation");
            Debug.Log("ad inter");
        }
        
    }
    //Show the information flow ad
    public void inInformation()
    {
        if(jo!=null)
        {
            jo.Call("OkFKInformation");
            Debug.Log("ad inter");
        }
        
    }
    public void InfoHidden()
    {
        if(jo!=null)
        {
            jo.Call("CloseFkInformation");
            Debug.Log("ad inter");
        }
    }
    /// <summary>
    /// test
    /// </summary>
    public void TestBackCall()
    {
        // The callback is cleared right after it runs, so repeated calls do nothing until
        // ShowRewardADClick stores a new one.
        if(backCall!=null)
        {
            backCall();
            backCall = null;
        }
    }
}
