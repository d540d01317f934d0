/// <summary>
/// Banner events, ready or error, with no arguments.
/// </summary>
public interface IUnifiedBannerCallback
{
    void OnUnifiedBannerReady();
    void OnUnifiedBannerError();
}
