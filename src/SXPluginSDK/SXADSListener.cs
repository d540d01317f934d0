using UnityEngine;

namespace SXPluginSDK
{
    /// <summary>
    /// The Java listener handed to InitAds; forwards to SXPluginSDKMgr.ADSListener.
    /// </summary>
    public class SXADSListener : AndroidJavaProxy
    {
        public SXADSListener() : base("com.sx.pluginsdk.ISXADSListener")
        {
        }

        public void OnRewarded(string name)
        {
            if (SXPluginSDKMgr.ADSListener != null)
                SXPluginSDKMgr.ADSListener.OnRewarded(name);
        }
    }
}
