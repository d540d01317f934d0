/*
 * Relays the Android plugin's banner ready and error events through UnityDispatcher.PostTask to
 * the listener. With GDTAdsMgr as listener, an error clears its ready flag and retries the load
 * after 10 seconds.
 */
using UnityEngine;

public sealed class UnifiedBannerCallback : AndroidJavaProxy
{
    public IUnifiedBannerCallback listener;
    public UnifiedBannerCallback(IUnifiedBannerCallback listener) : base("com.rentador.gdtads.IUnifiedBannerCallback")
    {
        this.listener = listener;
    }

    public void OnAdReady()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedBannerReady();
        });
    }

    public void OnAdError()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedBannerError();
        });
    }
}
