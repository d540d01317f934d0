/*
 * Registers as SectionPanel and gathers its ZTZhangJie children once in Start. Each Show refreshes
 * every one of them, but Init runs only on the first Show.
 */
namespace CALVOVEL
{
    /// <summary>
    /// The stage buttons (ZTZhangJie) of the chosen chapter.
    /// </summary>
    public class ZTGuanKaPanel : BasePanel
    {
        ZTZhangJie[] sections;
        bool isInit;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.SectionPanel, this);
            // Only children present when Start runs are collected.
            sections = GetComponentsInChildren<ZTZhangJie>();
            Hide();
        }

        public override void Show()
        {
            base.Show();
            foreach (ZTZhangJie item in sections)
            {
                if (!isInit)
                {
                    item.Init();
                }
                item.ChangeSectionInfo();
            }
            // isInit is set after the loop, so every item gets Init on the first Show.
            isInit = true;
        }
    }
}
