namespace SXPluginSDK
{
    /// <summary>
    /// The ads plugin's calls by unit name; SXADSPluginAndroid forwards them to Java.
    /// </summary>
    public abstract class SXADSPlugin
    {
        public abstract void Create(string name);
        public abstract void CreateCustom(string name, int x, int y, int width, int height);
        public abstract bool AdsIsReady(string name);
        public abstract void HideAds(string name);
        public abstract void LoadAds(string name);
        public abstract void ShowAds(string name);
        public abstract void ForceUpdatePosition(string name, int x, int y);
        public abstract void Destory(string name);
        public abstract bool IsPermission(string name);
    }
}
