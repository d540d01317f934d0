/*
 * Holds the SDK's shared static state. Init looks up the current Unity activity and the Java SDK
 * class. InitADS then calls that class's static InitAds and wraps the returned object as the
 * plugin. Init must run first, since InitADS calls the class that Init stores.
 */
using UnityEngine;
using SXPluginSDK.Android;

namespace SXPluginSDK
{
    public class SXPluginSDKMgr
    {
        private static AndroidJavaClass m_SXPluginSDKJavaClass;
        private static SXADSListener m_SXADSListener;
        private static AndroidJavaObject m_UnityActivity;
        private static SXADSPlugin m_SXADSPlugin;
        private static ISXADSListener m_ADSListener;
        public static void Init()
        {
            m_UnityActivity = new AndroidJavaClass(SXPluginSDKUtils.UnityActivityClassName).GetStatic<AndroidJavaObject>("currentActivity");
            m_SXPluginSDKJavaClass = new AndroidJavaClass(SXPluginSDKUtils.SXPluginSDKClassName);
        }

        public static void InitADS(string adsCfg, float scaleFactor)
        {
            m_SXADSListener = new SXADSListener();
            m_SXADSPlugin = new SXADSPluginAndroid(m_SXPluginSDKJavaClass.CallStatic<AndroidJavaObject>("InitAds", adsCfg, scaleFactor, m_SXADSListener));
        }

        public static ISXADSListener ADSListener { get { return m_ADSListener; } set { m_ADSListener = value; } }
        /// <summary>
        /// Stays null until InitADS has run.
        /// </summary>
        public static SXADSPlugin SXADSPlugin { get { return m_SXADSPlugin; } }
    }
}
