/*
 * Keeps a single ad front end that lives across scene loads and is reached through the static
 * instance. Banner, rectangle and rewarded-video requests are handed to the assigned adsscene
 * object. Interstitials go straight to GDTAdsMgr, gated by a call counter. Completion and failure
 * callbacks sit in public delegate fields, which the Register methods set.
 */
using UnityEngine;
using System.Collections;
public class AdmobInterface : MonoBehaviour
{
    //介面唯一實例
    public static AdmobInterface instance;

    //先指定廣告ID  廣告ID-販售
    public string bannerID;
    public string fullID;
    public string videoID;

    public bool IsBannerAvailable;

    public enum BannerPosition
    {
        ABSOLUTE,
        TOP_LEFT,
        TOP_CENTER,
        TOP_RIGHT,
        MIDDLE_LEFT,
        MIDDLE_CENTER,
        MIDDLE_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_CENTER,
        BOTTOM_RIGHT
    }

    public BannerPosition bannerPosition;
    public ADSScene adsscene;


    [HideInInspector]
    public System.Action OnCompletedRewardVideo;
    [HideInInspector]
    public System.Action OnFailedRewardVideo;

    [HideInInspector]
    public System.Action OnCompletedFullScreen;


    [HeaderAttribute("Action")]
    public bool IsRewardVideoAvailable = true;

    public bool IsVideoAdsAvailable = true;

    public bool IsFullScreenAvailable = true;

    public int AdOnVideo;
    public int AdOnFial;

    private bool IsRemoveAds;

    private Coroutine maskCoroutine;

    private GameObject loadingMask;

    private void Awake()
    {
        // The first instance to wake claims the static slot and survives scene loads. Any later
        // copy, such as one in a reloaded scene, destroys its own GameObject, so only one remains.
        if (instance == null) // Singleton
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(transform.gameObject);
        }
    }

    private bool isFinished;

    //註冊事件
    public void RegisterEvent(System.Action OnCompleted, System.Action OnFailed)
    {
        // Assignment replaces any earlier pair rather than adding to it, so only the most recently
        // registered callbacks are held; passing null empties a slot.
        OnCompletedRewardVideo = null;
        OnFailedRewardVideo = null;

        OnCompletedRewardVideo = OnCompleted;
        OnFailedRewardVideo = OnFailed;
    }

    public void RegisterEventFullScreen(System.Action OnCompleted, System.Action OnFailed)
    {
        OnCompletedFullScreen = OnCompleted;
    }

    public void ShowBanner()
    {
        adsscene.ClickShowBanner();

    }
    public void HideBanner()
    {
        adsscene.ClickHideBanner();

    }
    public void ShowRect()
    {
        adsscene.ClickShowRect();

    }
    public void HiddenShowRect()
    {
        adsscene.ClickHideRect();

    }
    public void ShowInterstitialIE()
    {
        // AdOnFial acts as a skip counter. Starting at 0, calls one to four only raise it to 4,
        // and the fifth call shows the interstitial and resets it to 0, so one ad appears per five
        // calls.
        if (AdOnFial >= 4)
        {
            GDTAdsMgr.ShowUnifiedInterstitial();
            AdOnFial = 0;
        }
        else
        {
            AdOnFial += 1;
        }
    }
    public void RemoveBanner()
    {
    }

    public void onInterstitialEvent(string eventName, string msg)
    {
        print("onInterstitialEvent");

    }


    public GameObject LoadingMask => loadingMask;

    public void ShowRewardVideo(System.Action mback)
    {

        adsscene.ClickShowRewardedVideo(mback);
    }


    IEnumerator ShowMask()
    {

        yield return new WaitForSeconds(4.0f);
    }


    private void onRewardedVideoEvent(string eventName, string msg)
    {

    }
}
