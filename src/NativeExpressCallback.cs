/*
 * Implements the Android plugin's native express callback interface as a Java proxy. Each ready,
 * error or close call carries the slot index (0 or 1, as loaded by GDTAdsMgr) and is queued
 * through UnityDispatcher.PostTask to the matching listener method. There, errors and closes both
 * schedule a reload of that slot after 10 seconds.
 */
using UnityEngine;

public sealed class NativeExpressCallback : AndroidJavaProxy
{
    public INativeExpressCallback listener;
    public NativeExpressCallback(INativeExpressCallback listener) : base("com.rentador.gdtads.INativeExpressCallback")
    {
        this.listener = listener;
    }

    public void OnAdReady(int index)
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnNativeExpressReady(index);
        });
    }

    public void OnAdError(int index)
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnNativeExpressError(index);
        });
    }

    public void OnAdClosed(int index)
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnNativeExpressClosed(index);
        });
    }
}
