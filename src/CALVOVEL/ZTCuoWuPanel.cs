/*
 * Registers as NotPanel, makes its direct child CloseBtn hide it, and starts hidden.
 */
using UnityEngine.UI;

namespace CALVOVEL
{
    /// <summary>
    /// Shown after a wrong answer.
    /// </summary>
    public class ZTCuoWuPanel : BasePanel
    {
        Button closeBtn;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.NotPanel, this);
            closeBtn = transform.Find("CloseBtn").GetComponent<Button>();
            closeBtn.onClick.AddListener(Hide);
            Hide();
        }
    }
}
