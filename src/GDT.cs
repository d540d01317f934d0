/*
 * Starts the GDT SDK on scene start, then requests a rewarded video, an interstitial and two
 * native ads positioned over image1 and image2 through the main camera. The public methods show
 * these ads, and ShowReward passes no reward callback.
 */
using UnityEngine;

public class GDT : MonoBehaviour
{
    public RectTransform image1;
    public RectTransform image2;

    void Start()
    {
        GDTAdsMgr.InitSdk();
        GDTAdsMgr.LoadNativeExpress(image1, image2, Camera.main);
        GDTAdsMgr.LoadRewardVideo();
        GDTAdsMgr.LoadUnifiedInterstitial();
    }

    public void ShowReward()
    {
        GDTAdsMgr.ShowRewardVideo(null);
    }

    public void ShowUnifiedInterstitial()
    {
        GDTAdsMgr.ShowUnifiedInterstitial();
    }

    public void ShowNativeExpress()
    {
        GDTAdsMgr.ShowNative2();
    }
}
