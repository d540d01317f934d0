    using UnityEngine;
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using UniRx;

    public class GDTAdsMgr : IUnifiedBannerCallback, IRewardVideoCallback, IUnifiedInterstitialCallback, INativeExpressCallback, IGDTAdsMgrCallback
    {
        //!以下是定义在iOS环境下才会执行的代码段
#if UNITY_IOS
        [DllImport("__Internal")]
        private static extern void _InitGDTAdsMgr(string _strAppID);

        [DllImport("__Internal")]
        private static extern void _InitUnifiedBanner(string _strPosId, int _nRefreshTime, int _nXPos, int _nYPos, int _nWidth, int _nHeight);

        [DllImport("__Internal")]
        private static extern void _InitRewardVideo(string _strPosId);

        [DllImport("__Internal")]
        private static extern void _InitUnifiedInterstitial(string _strPosId);

        [DllImport("__Internal")]
        private static extern void _InitNativeExpress(string _strPosId, int _nXPos, int _nYpos, int _nWidth, int _nHeight, int _nIndex);

        [DllImport("__Internal")]
        private static extern void _LoadUnifiedBanner();

        [DllImport("__Internal")]
        private static extern void _LoadRewardVideo();

        [DllImport("__Internal")]
        private static extern void _LoadUnifiedInterstitial();

        [DllImport("__Internal")]
        private static extern void _LoadNativeExpress();

        [DllImport("__Internal")]
        private static extern void _ShowUnifiedBanner();

        [DllImport("__Internal")]
        private static extern void _ShowRewardVideo();

        [DllImport("__Internal")]
        private static extern void _ShowUnifiedInterstitial();

        [DllImport("__Internal")]
        private static extern void _ShowNativeExpress(int _nIndex);

        [DllImport("__Internal")]
        private static extern void _HideNativeExpress(int _nIndex);

        [DllImport("__Internal")]
        private static extern void _HideUnifiedBanner();
#endif


        static class GDTAdsSetting
        {
#if UNITY_IOS
            public const string strAppID = "YOUR_IOS_GDT_APP_ID";
            public const string strUnifiedBannerPosID = "YOUR_IOS_BANNER_POS_ID";
            public const int nBannerRefreshTime = 30;
            public const int nUnifiedBannerPos = 0; //0底部 1顶部

            public const string strRewardVideoPosID = "YOUR_IOS_REWARD_VIDEO_POS_ID";
            public const string strUnifiedInterstitialPosID = "YOUR_IOS_INTERSTITIAL_POS_ID";
            public const string strNativeExpressPosID = "YOUR_IOS_NATIVE_EXPRESS_POS_ID";
            public const bool bNativeExpressAutoHeight = true; 
#endif

#if UNITY_ANDROID
            public const string strAppID = "YOUR_GDT_APP_ID";
            public const string strUnifiedBannerPosID = "";
            public const int nBannerRefreshTime = 30;
            public const int nUnifiedBannerPos = 0; //0底部 1顶部

            public const string strRewardVideoPosID = "0";
            public const string strUnifiedInterstitialPosID = "YOUR_INTERSTITIAL_POS_ID";
            public const string strNativeExpressPosID = "0";
            public const bool bNativeExpressAutoHeight = true;
#endif
    }

        private static int nativeWidth1 = 0;

        private static int nativeHeight1 = 0;

        private static int nativeXPos1 = 0;

        private static int nativeYPos1 = 0;

        private static int nativeWidth2 = 0;

        private static int nativeHeight2 = 0;

        private static int nativeXPos2 = 0;

        private static int nativeYPos2 = 0;

        private static bool bFragmentCreated = false;

        private static bool bUnifiedBannerReady { get; set; }

        private static bool bRewardVideoReady { get; set; }

        private static bool bUnifiedInterstitialReady { get; set; }

        private static bool bNativeExpress1Ready { get; set; }

        private static bool bNativeExpress2Ready { get; set; }

        private static float fReloadTime = 10;

        //!以下是定义在Android环境下才会执行的代码段
#if UNITY_ANDROID

        //!定义安卓插件中类名与方法名的常量
        private static AndroidJavaObject mgrJo;
        //!安卓手机接入GDT回调
        public void OnFragmentCreated()
        {
            bFragmentCreated = true;
            Debug.Log("GDT:Unity收到OnFragmentCreated");
        }
#endif

        //!统一的平台代码，开发者无需关注，仅在规范内调用SDK相关接口即可
        #region Common Platform

        //初始化所有的广告组件
        public static void InitSdk()
        {
            bFragmentCreated = false;

            bUnifiedBannerReady = false;
            bRewardVideoReady = false;
            bUnifiedInterstitialReady = false;
            bNativeExpress1Ready = false;
            bNativeExpress2Ready = false;


#if UNITY_ANDROID
            mgrJo = new AndroidJavaClass("com.rentador.gdtads.GDTAdsMgr").CallStatic<AndroidJavaObject>("GetInstance", new GDTAndroidMgrCallback(new GDTAdsMgr()));

            mgrJo.Call("InitUnifiedBanner", GDTAdsSetting.strAppID, GDTAdsSetting.strUnifiedBannerPosID, GDTAdsSetting.nBannerRefreshTime, GDTAdsSetting.nUnifiedBannerPos, new UnifiedBannerCallback(new GDTAdsMgr()));
            mgrJo.Call("InitRewardVideo", GDTAdsSetting.strAppID, GDTAdsSetting.strRewardVideoPosID,  new RewardVideoCallback(new GDTAdsMgr()));
            mgrJo.Call("InitUnifiedInterstitial", GDTAdsSetting.strAppID, GDTAdsSetting.strUnifiedInterstitialPosID, new UnifiedInterstitialback(new GDTAdsMgr()));
            mgrJo.Call("InitNativeExpress", GDTAdsSetting.strAppID, GDTAdsSetting.strNativeExpressPosID, Convert.ToInt32(GDTAdsSetting.bNativeExpressAutoHeight), new NativeExpressCallback(new GDTAdsMgr()));
#endif

#if UNITY_IOS                                       
            _InitGDTAdsMgr(GDTAdsSetting.strAppID);
            bFragmentCreated = true;
#endif
        }

        public static void LoadUnifiedBanner()
        {
            if (bFragmentCreated == false)
            {
                Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
                {
                    LoadUnifiedBanner();
                });
                return;
            }

#if UNITY_ANDROID
            mgrJo.Call("LoadUnifiedBanner");
#endif

#if UNITY_IOS
            _LoadUnifiedBanner();
#endif
        }

        public static void LoadRewardVideo()
        {
            if (bFragmentCreated == false)
            {
                Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
                {
                    LoadRewardVideo();
                });
                return;
            }

#if UNITY_ANDROID
            mgrJo.Call("LoadRewardVideo");          
#endif

#if UNITY_IOS
            _LoadRewardVideo();
#endif
        }

        public static void LoadUnifiedInterstitial()
        {
            if (bFragmentCreated == false)
            {
                Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
                {
                    LoadUnifiedInterstitial();
                });
                return;
            }

#if UNITY_ANDROID
            mgrJo.Call("LoadUnifiedInterstitial");
#endif
                    
#if UNITY_IOS
            _LoadUnifiedInterstitial();
#endif
        }

        //!游戏开发者根据自己原生模板的大小、位置修改
        public static void LoadNativeExpress(RectTransform rect1, RectTransform rect2, Camera cam)
        {
            if (bFragmentCreated == false)
            {
                Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
                {
                    LoadNativeExpress(rect1, rect2, cam);
                });
                return;
            }

            CalcSizeAndPos(rect1, cam, out nativeWidth1, out nativeHeight1, out nativeXPos1, out nativeYPos1);
            CalcSizeAndPos(rect2, cam, out nativeWidth2, out nativeHeight2, out nativeXPos2, out nativeYPos2);

#if UNITY_ANDROID
            mgrJo.Call("LoadNativeExpress", nativeWidth1, nativeHeight1, nativeXPos1, nativeYPos1, 0);
            mgrJo.Call("LoadNativeExpress", nativeWidth2, nativeHeight2, nativeXPos2, nativeYPos2, 1);
#endif
#if UNITY_IOS
            _LoadNativeExpress();
#endif
        }

        public static void ShowUnifiedBanner()
        {
            Debug.Log("GDT:Unity.GDTAdsMgr:ShowUnifiedBanner");

#if UNITY_ANDROID
            mgrJo.Call("ShowUnifiedBanner");
#endif

#if UNITY_IOS
            _ShowUnifiedBanner();
#endif
        }

        public static void ShowRewardVideo(Action _rewardCallback)
        {
            Debug.Log("GDT:Unity.GDTAdsMgr:ShowRewardVideo");
            rewardCallback = _rewardCallback;

#if UNITY_ANDROID
            mgrJo.Call("ShowRewardVideo");
#endif

#if UNITY_IOS
            _ShowRewardVideo();
#endif
        }

        public static void ShowUnifiedInterstitial()
        {
            Debug.Log("GDT:Unity.GDTAdsMgr:ShowUnifiedInterstitial");

#if UNITY_ANDROID
            mgrJo.Call("ShowUnifiedInterstitial");
#endif
            
#if UNITY_IOS
            _ShowUnifiedInterstitial();
#endif
        }

        public static void ShowNative1()
        {
            Debug.Log("GDT:Unity.GDTAdsMgr:ShowNative1");

#if UNITY_ANDROID
            mgrJo.Call("ShowNativeExpress", 0);
#endif

#if UNITY_IOS
            _ShowNativeExpress(0);
#endif
        }

        public static void ShowNative2()
        {
            Debug.Log("GDT:Unity.GDTAdsMgr:ShowNative2");

#if UNITY_ANDROID
            mgrJo.Call("ShowNativeExpress", 1);
#endif

#if UNITY_IOS
            _ShowNativeExpress(1);
#endif
        }

        public static void HideNative1()
        {
#if UNITY_ANDROID
            mgrJo.Call("HideNativeExpress", 0);
#endif

#if UNITY_IOS
            _HideNativeExpress(0);
#endif
        }

        public static void HideNative2()
        {
#if UNITY_ANDROID
            mgrJo.Call("HideNativeExpress", 1);
#endif

#if UNITY_IOS
            _HideNativeExpress(1);
#endif
        }

        public static void HideUnifiedBanner()
        {
#if UNITY_ANDROID
            mgrJo.Call("HidUnifiedBanner");
#endif

#if UNITY_IOS
            _HideUnifiedBanner();
#endif
        }

        //根据摄像机的位置计算广告的大小和位置
        private static void CalcSizeAndPos(RectTransform rect, Camera cam, out int width, out int height, out int xPos, out int yPos)
        {
            //计算出在2D表达当下最真实的二维坐标
            //1、获取四角在世界坐标的位置
            Vector3[] tempV3 = new Vector3[4];
            rect.GetWorldCorners(tempV3);
            //2、将世界坐标击中点转换为屏幕坐标
            //3、将屏幕坐标转换到视口空间
            Vector2[] pos = tempV3.Select(p =>
            {
                return RectTransformUtility.WorldToScreenPoint(cam, p);
            }).Select(p =>
            {
                return (Vector2)cam.ScreenToViewportPoint(p);
            }).ToArray();

            float fxPos = ((pos[3].x + pos[0].x) / 2f - 0.5f);
            float fyPos = (0.5f - (pos[1].y + pos[0].y) / 2f);

            float fWidth = (pos[3].x - pos[0].x);
            float fHeight = (pos[1].y - pos[0].y);

            width = Mathf.FloorToInt(Screen.width * fWidth * 0.8f);
            height = Mathf.FloorToInt(Screen.height * fHeight);
            xPos = Mathf.FloorToInt(Screen.width * fxPos);
            yPos = Mathf.FloorToInt(Screen.height * fyPos);
        }

        #endregion

        #region Banner Callback
        public void OnUnifiedBannerReady()
        {
            Debug.Log("GDT:Unity收到回调:OnUnifiedBannerReady");
            bUnifiedBannerReady = true;
        }

        public void OnUnifiedBannerError()
        {
            Debug.Log("GDT:Unity收到回调:OnUnifiedBannerError");
            bUnifiedBannerReady = false;
            Observable.Timer(TimeSpan.FromSeconds(fReloadTime)).Subscribe(_ =>
            {
#if UNITY_ANDROID
                mgrJo.Call("LoadUnifiedBanner");
#endif

#if UNITY_IOS
                _LoadUnifiedBanner();
#endif
            });
        }
        #endregion

        #region RewardVideo Callback
        private static Action rewardCallback;
        public void OnRewardVideoReady()
        {
            Debug.Log("GDT:Unity收到回调:OnRewardVideoReady");
            bRewardVideoReady = true;
        }

        public void OnRewardVideoError()
        {
            Debug.Log("GDT:Unity收到回调:OnRewardVideoError");
            bRewardVideoReady = false;
            Observable.Timer(TimeSpan.FromSeconds(fReloadTime)).Subscribe(_ =>
            {
#if UNITY_ANDROID
                mgrJo.Call("LoadRewardVideo");
#endif

#if UNITY_IOS
                _LoadRewardVideo();
#endif
            });
        }

        public void OnRewardVideoCompleted()
        {
            Debug.Log("GDT:Unity收到回调:OnRewardVideoCompleted");
            rewardCallback?.Invoke();
            bRewardVideoReady = false;
#if UNITY_ANDROID
            mgrJo.Call("LoadRewardVideo");
#endif

            UIGameManager._instance.OpenHit();
            UIGameManager._instance.OpenAnswer();
        }

        public void OnRewardVideoClosed()
        {
            Debug.Log("GDT:Unity收到回调:OnRewardVideoClosed");
        }
        #endregion

        #region UnifiedInterstitial Callback
        public void OnUnifiedInterstitialReady()
        {
            Debug.Log("GDT:Unity收到回调:OnUnifiedInterstitialReady");
            bUnifiedInterstitialReady = true;
        }

        public void OnUnifiedInterstitialError()
        {
            Debug.Log("GDT:Unity收到回调:OnUnifiedInterstitialError");
            bUnifiedInterstitialReady = false;
            Observable.Timer(TimeSpan.FromSeconds(fReloadTime)).Subscribe(_ =>
            {
#if UNITY_ANDROID
                mgrJo.Call("LoadUnifiedInterstitial");
#endif

#if UNITY_IOS
                _LoadUnifiedInterstitial();
#endif
            });
        }

        public void OnUnifiedInterstitialClosed()
        {
            Debug.Log("GDT:Unity收到回调:OnUnifiedInterstitialClosed");
            bUnifiedInterstitialReady = false;
#if UNITY_ANDROID
            mgrJo.Call("LoadUnifiedInterstitial");
#endif

#if UNITY_IOS
            _LoadUnifiedInterstitial();
#endif
        }
        #endregion

        #region NativeExpress Callback
        public void OnNativeExpressReady(int index)
        {
            Debug.Log("GDT:Unity收到回调:OnNativeExpressReady, index = " + index);
            if (index == 0)
            {
                bNativeExpress1Ready = true;
            }
            else if (index == 1)
            {
                bNativeExpress2Ready = true;
            }
        }

        public void OnNativeExpressError(int index)
        {
            Debug.Log("GDT:Unity收到回调:OnNativeExpressError, index = " + index);
            ReloadNative(index);
        }
        
        public void OnNativeExpressClosed(int index)
        {
            Debug.Log("GDT:Unity收到回调:OnNativeExpressClosed, index = " + index);
            ReloadNative(index);
        }


        //重新加载
        public void ReloadNative(int index)
        {
            if (index == 0)
            {
                bNativeExpress1Ready = false;
                Observable.Timer(TimeSpan.FromSeconds(fReloadTime)).Subscribe(_ =>
                {
#if UNITY_ANDROID
                    mgrJo.Call("LoadNativeExpress", nativeWidth1, nativeHeight1, nativeXPos1, nativeYPos1, 0);
#endif


#if UNITY_IOS
                    _LoadNativeExpress();
#endif
                });
                return;
            }

            if (index == 1)
            {
                bNativeExpress2Ready = false;
                Observable.Timer(TimeSpan.FromSeconds(fReloadTime)).Subscribe(_ =>
                {
#if UNITY_ANDROID
                    mgrJo.Call("LoadNativeExpress", nativeWidth2, nativeHeight2, nativeXPos2, nativeYPos2, 1);
#endif

#if UNITY_IOS
                    _LoadNativeExpress();
#endif
                });
                return;
            }
        }
        #endregion
    }
