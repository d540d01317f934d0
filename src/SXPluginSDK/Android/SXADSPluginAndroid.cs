/*
 * Forwards each ad call, keyed by an ad name, to an Android Java object through a JNI call of the
 * same method name. While that object is null, the void calls do nothing and the two queries
 * return false. Only AdsIsReady and IsPermission read a result back, as a Java boolean.
 */
using UnityEngine;

namespace SXPluginSDK.Android
{
    public class SXADSPluginAndroid : SXADSPlugin
    {
        /// <summary>
        /// The field is static, so each new instance replaces the object that every instance calls.
        /// SXPluginSDKMgr.InitADS fills it from the Java InitAds result.
        /// </summary>
        private static AndroidJavaObject m_SXADSWarpper;
        public SXADSPluginAndroid(AndroidJavaObject SXADSWarpper)
        {
            m_SXADSWarpper = SXADSWarpper;
        }

        public override void Create(string name)
        {
            if (m_SXADSWarpper != null)
                m_SXADSWarpper.Call("Create", name);
        }

        public override void CreateCustom(string name, int x, int y, int width, int height)
        {
            if (m_SXADSWarpper != null)
                m_SXADSWarpper.Call("CreateCustom", name, x, y, width, height);
        }

        public override bool AdsIsReady(string name)
        {
            if (m_SXADSWarpper == null)
                return false;
            return m_SXADSWarpper.Call<bool>("AdsIsReady", name);
        }

        public override void HideAds(string name)
        {
            if (m_SXADSWarpper != null)
                m_SXADSWarpper.Call("HideAds", name);
        }

        public override void LoadAds(string name)
        {
            if (m_SXADSWarpper != null)
                m_SXADSWarpper.Call("LoadAds", name);
        }

        public override void ShowAds(string name)
        {
            if (m_SXADSWarpper != null)
                m_SXADSWarpper.Call("ShowAds", name);
        }

        /// <summary>
        /// Moves an existing ad to x, y. GetCustomBannerPosition produces such a pair, with y
        /// measured down from the top of the screen.
        /// </summary>
        public override void ForceUpdatePosition(string name, int x, int y)
        {
            if (m_SXADSWarpper != null)
                m_SXADSWarpper.Call("ForceUpdatePosition", name, x, y);
        }
        public override void Destory(string name)
        {
            if (m_SXADSWarpper != null)
                m_SXADSWarpper.Call("Destory", name);
        }
        public override bool IsPermission(string name)
        {
            if (m_SXADSWarpper == null)
                return false;
            return m_SXADSWarpper.Call<bool>("IsPermission", name);
        }
        
    }
}
