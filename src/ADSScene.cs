/*
 * ADSScene registers itself as the SX ads listener, initializes the plugin with its three unit
 * names and preloads each one in Start. After that, the button methods show or hide the Banner and
 * Rect units. A rewarded video stores a callback that OnRewarded runs at most once, only for the
 * RewardedVideo unit.
 */
using System;
using SXPluginSDK;
using UnityEngine;

/// <summary>
/// Starts the SX ads plugin and shows or hides its units. SXPluginSDKMgr.Init (Welcome) must run
/// first.
/// </summary>
public class ADSScene : MonoBehaviour, ISXADSListener
{
    const string banner = "Banner";
    const string rect = "Rect";
    const string rewardedVideo = "RewardedVideo";
    /// <summary>
    /// Evaluates to "Banner,Rect,RewardedVideo".
    /// </summary>
    const string adsCfg = banner + "," + rect + "," + rewardedVideo;

    private Action rewardAction;

    void Start()
    {
        SXPluginSDKMgr.ADSListener = this;
        SXPluginSDKMgr.InitADS(adsCfg, 1f);
        SXPluginSDKMgr.SXADSPlugin.LoadAds(banner);
        SXPluginSDKMgr.SXADSPlugin.LoadAds(rect);
        SXPluginSDKMgr.SXADSPlugin.LoadAds(rewardedVideo);
    }

    public void ClickShowBanner()
    {
        SXPluginSDKMgr.SXADSPlugin.ShowAds(banner);
    }

    public void ClickHideBanner()
    {
        SXPluginSDKMgr.SXADSPlugin.HideAds(banner);
    }

    public void ClickShowRect()
    {
        SXPluginSDKMgr.SXADSPlugin.ShowAds(rect);
    }

    public void ClickHideRect()
    {
        SXPluginSDKMgr.SXADSPlugin.HideAds(rect);
    }

    public void ClickShowRewardedVideo(Action action)
    {
        rewardAction = action;
        // The listener is set again here, so the reward comes back to this instance even if
        // another listener was registered after Start.
        SXPluginSDKMgr.ADSListener = this;
        SXPluginSDKMgr.SXADSPlugin.ShowAds(rewardedVideo);
    }

    public void OnRewarded(string name)
    {
        if (name == rewardedVideo && rewardAction != null)
        {
            rewardAction();
            // Clearing the callback keeps a repeated reward event from running it twice.
            rewardAction = null;
        }
    }
}
