/*
 * Panel shown after a right answer: opening it swaps the banner ad for a rectangle ad, and closing
 * it swaps them back, may show an interstitial, then opens the solve panel and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTZhengQuePanel : BasePanel
    {
        Button closeBtn;
        GameObject ad;
        public int AdOnSuccess = 0;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.RigthtPanel, this);
            closeBtn = transform.Find("CloseBtn").GetComponent<Button>();
            ad = transform.Find("AdBG").gameObject;
            closeBtn.onClick.AddListener(OnCloseBtn);
            Hide();
        }

        public override void Show()
        {
            base.Show();
            AdmobInterface.instance.HideBanner();
            AdmobInterface.instance.ShowRect();
        }

        private void OnCloseBtn()
        {
            AdmobInterface.instance.HiddenShowRect();
            AdmobInterface.instance.ShowBanner();
            if (UIGameManager._instance.isBuy != 1)
            {
                // The integer Random.Range excludes its upper bound, so this draws 1 to 8 and only
                // 8 passes, a one-in-eight chance; it is skipped when isBuy is 1.
                if (Random.Range(1, 9) >= 8)
                {
                    AdmobInterface.instance.ShowInterstitialIE();
                }
            }
            UIGameManager._instance.OpenPanel(PanelName.SolvePanel);
            Hide();
        }
        public void CloseADS()
        {
            // Hides only the AdBG child found in Start.
            ad.SetActive(false);

        }

    }
}
