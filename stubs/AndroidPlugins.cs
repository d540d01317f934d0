// Stand-in for the Java side on the device: Unity's activity, the GDT ads manager and the SX ads plugin, answering as the SDKs would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;

namespace UnityEngine
{
    internal static class AndroidPlugins
    {
        static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>
        {
            ["com.unity3d.player.UnityPlayer"] = typeof(JavaUnityPlayer),
            ["com.unity3d.player.UnityPlayerActivity"] = typeof(JavaActivity),
            ["com.rentador.gdtads.GDTAdsMgr"] = typeof(JavaGDTAdsMgr),
            ["com.sx.pluginsdk.SXPluginSDK"] = typeof(JavaSXPluginSDK),
            ["com.sx.pluginsdk.SXADSWarpper"] = typeof(JavaSXADSWarpper),
        };

        internal static Type Find(string javaName) => classes.TryGetValue(javaName, out Type t) ? t : null;

        internal static string JavaName(Type type) => classes.FirstOrDefault(c => c.Value == type).Key ?? type.Name;

        internal static void Reset()
        {
            JavaUnityPlayer.activity = null;
            JavaGDTAdsMgr.instance = null;
        }
    }

    internal class JavaUnityPlayer
    {
        internal static JavaActivity activity;

        public static JavaActivity currentActivity => activity ??= new JavaActivity();
    }

    internal class JavaActivity
    {
        string rewardReceiver;

        public void Init_VRewardVideo(string gameObjectName) => rewardReceiver = gameObjectName;

        // The video plays to its end; UnitySendMessage then delivers TestBackCall on the main thread, after this call.
        public void VRewardVideo()
        {
            string name = rewardReceiver;
            Host.scheduler.Schedule(() =>
            {
                GameObject receiver = name == null ? null : GameObject.Find(name);
                if (receiver != null)
                {
                    receiver.SendMessage("TestBackCall");
                }
            });
        }
    }

    internal class JavaGDTAdsMgr
    {
        internal static JavaGDTAdsMgr instance;
        AndroidJavaProxy banner, reward, interstitial, native;

        public static JavaGDTAdsMgr GetInstance(AndroidJavaProxy callback)
        {
            instance ??= new JavaGDTAdsMgr();
            callback?.Invoke("OnFragmentCreated");
            return instance;
        }

        public void InitUnifiedBanner(string appId, string posId, int refresh, int pos, AndroidJavaProxy cb) => banner = cb;

        public void InitRewardVideo(string appId, string posId, AndroidJavaProxy cb) => reward = cb;

        public void InitUnifiedInterstitial(string appId, string posId, AndroidJavaProxy cb) => interstitial = cb;

        public void InitNativeExpress(string appId, string posId, int autoHeight, AndroidJavaProxy cb) => native = cb;

        public void LoadUnifiedBanner() => banner?.Invoke("OnAdReady");

        public void LoadRewardVideo() => reward?.Invoke("OnAdReady");

        public void LoadUnifiedInterstitial() => interstitial?.Invoke("OnAdReady");

        public void LoadNativeExpress(int width, int height, int x, int y, int index) => native?.Invoke("OnAdReady", index);

        public void ShowRewardVideo()
        {
            reward?.Invoke("OnRewardVideoCompleted");
            reward?.Invoke("OnRewardVideoClosed");
        }

        public void ShowUnifiedInterstitial() => interstitial?.Invoke("OnAdClosed");
    }

    internal class JavaSXPluginSDK
    {
        public static JavaSXADSWarpper InitAds(string cfg, float scale, AndroidJavaProxy listener) => new JavaSXADSWarpper(listener);
    }

    internal class JavaSXADSWarpper
    {
        readonly AndroidJavaProxy listener;
        readonly HashSet<string> loaded = new HashSet<string>();

        public JavaSXADSWarpper(AndroidJavaProxy listener) => this.listener = listener;

        public void LoadAds(string name) => loaded.Add(name);

        public bool AdsIsReady(string name) => loaded.Contains(name);

        public void ShowAds(string name)
        {
            if (loaded.Contains(name) && name.StartsWith("Rewarded"))
            {
                listener?.Invoke("OnRewarded", name);
            }
        }
    }
}
