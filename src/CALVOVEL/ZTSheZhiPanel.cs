namespace CALVOVEL
{
    /// <summary>
    /// Settings; its buttons go to UIGameManager through the scene's wiring.
    /// </summary>
    public class ZTSheZhiPanel : BasePanel
    {
        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.ConfigPanel, this);
            Hide();
        }
    }
}
