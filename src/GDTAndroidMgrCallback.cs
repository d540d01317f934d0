/*
 * Relays the Android plugin's fragment-created signal through UnityDispatcher.PostTask to its
 * listener. GDTAdsMgr then sets the flag that its load methods poll each second before proceeding.
 */
using UnityEngine;

public sealed class GDTAndroidMgrCallback : AndroidJavaProxy
{
    public IGDTAdsMgrCallback listener;
    public GDTAndroidMgrCallback(IGDTAdsMgrCallback listener) : base("com.rentador.gdtads.IGDTAdsMgrCallback")
    {
        this.listener = listener;
    }

    public void OnFragmentCreated()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnFragmentCreated();
        });
    }
}
