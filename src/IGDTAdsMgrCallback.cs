//GDT插件回调（由GDTAndroidMgrCallback转到主线程）
public interface IGDTAdsMgrCallback
{
    /// <summary>
    /// Takes no arguments, so implementers learn only that it happened.
    /// </summary>
    void OnFragmentCreated();
}
