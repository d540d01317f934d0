/// <summary>
/// Interstitial ad events: ready, error and closed, with no arguments.
/// </summary>
public interface IUnifiedInterstitialCallback
{
    void OnUnifiedInterstitialReady();
    void OnUnifiedInterstitialError();
    void OnUnifiedInterstitialClosed();
}
