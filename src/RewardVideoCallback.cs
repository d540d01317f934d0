/*
 * Implements the Android plugin's rewarded-video callback interface as a Java proxy. Each event is
 * queued through UnityDispatcher.PostTask to the listener.
 */
using UnityEngine;

public sealed class RewardVideoCallback : AndroidJavaProxy
{
    public IRewardVideoCallback listener;
    public RewardVideoCallback(IRewardVideoCallback listener) : base("com.rentador.gdtads.IRewardVideoCallback")
    {
        this.listener = listener;
    }

    public void OnAdReady()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnRewardVideoReady();
        });
    }

    public void OnAdError()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnRewardVideoError();
        });
    }

    public void OnRewardVideoCompleted()
    {
        // On completion, the GDTAdsMgr listener runs the callback stored by ShowRewardVideo, loads
        // the next video on Android and opens the UIGameManager hint and answer panels.
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnRewardVideoCompleted();
        });
    }

    public void OnRewardVideoClosed()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnRewardVideoClosed();
        });
    }
}
