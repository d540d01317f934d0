using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    /// <summary>
    /// The stage's illustration and the hint button. A hint already seen, or bought ads removal,
    /// shows at once; otherwise the reward video opens it.
    /// </summary>
    public class ZTGamePanel : BasePanel
    {
        ZTYouXiImage gameImage;
        Button hintBtn;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.GamePanel, this);
            gameImage = transform.Find("GameImage").GetComponent<ZTYouXiImage>();
            hintBtn = transform.Find("HintBtn").GetComponent<Button>();
            hintBtn.onClick.AddListener(OnHintBtn);
            Hide();
        }

        public void ChangeImage()
        {
            gameImage.ChangeImage();
        }

        private void OnHintBtn()
        {
            UIGameManager._instance.openHit = true;
            if (UIGameManager._instance.currentSection.isHint || UIGameManager._instance.isBuy == 1)
            {
                UIGameManager._instance.OpenHit();
            }
            else
            {
                GDTAdsMgr.ShowRewardVideo(null);
            }
        }
    }
}
