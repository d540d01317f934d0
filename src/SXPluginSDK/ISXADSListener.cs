namespace SXPluginSDK
{
    /// <summary>
    /// What the ads plugin reports back: the reward of a rewarded unit.
    /// </summary>
    public interface ISXADSListener
    {
        void OnRewarded(string name);
    }
}
