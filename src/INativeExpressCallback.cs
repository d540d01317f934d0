/// <summary>
/// Native express ad events, each naming the ad's slot by its index.
/// </summary>
public interface INativeExpressCallback
{
    void OnNativeExpressReady(int index);
    void OnNativeExpressError(int index);
    void OnNativeExpressClosed(int index);
}
