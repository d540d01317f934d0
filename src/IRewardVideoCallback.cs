/// <summary>
/// Reward video events: ready, error, completed and closed, with no arguments.
/// </summary>
public interface IRewardVideoCallback
{
    void OnRewardVideoReady();
    void OnRewardVideoError();
    void OnRewardVideoCompleted();
    void OnRewardVideoClosed();
}
