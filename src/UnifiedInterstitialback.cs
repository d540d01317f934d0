/*
 * Implements the Android plugin's interstitial callback interface as a Java proxy. Ready, error
 * and close events are queued through UnityDispatcher.PostTask to the listener.
 */
using UnityEngine;

public sealed class UnifiedInterstitialback : AndroidJavaProxy
{
    public IUnifiedInterstitialCallback listener;
    public UnifiedInterstitialback(IUnifiedInterstitialCallback listener) : base("com.rentador.gdtads.IUnifiedInterstitialCallback")
    {
        this.listener = listener;
    }

    public void OnAdReady()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedInterstitialReady();
        });
    }

    public void OnAdError()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedInterstitialError();
        });
    }

    public void OnAdClosed()
    {
        // A close makes GDTAdsMgr mark the interstitial not ready and load the next one at once,
        // whereas an error waits 10 seconds before reloading.
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedInterstitialClosed();
        });
    }
}
