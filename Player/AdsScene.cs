// Builds scene 1 "ADSScene": the ad test screen, with a button for each call of ADSScene, GDT and TtadManager.
using UnityEngine;

namespace Player
{
    /// <summary>
    /// Fills the ADSScene test scene with three groups of buttons, one group for each ad component.
    /// </summary>
    public static class AdsScene
    {
        public static void Build()
        {
            // Each provider gets its own root object with no parent, so a click path names that
            // root first, as in ADSScene/ShowBannerBtn.
            GameObject root = Ui.Obj("ADSScene", null);
            // The buttons below bind to methods of this instance, so the component has to be added
            // before the Btn calls.
            ADSScene ads = root.AddComponent<ADSScene>();
            Ui.Btn(root, "ShowBannerBtn", null, ads.ClickShowBanner, "Show banner");
            Ui.Btn(root, "HideBannerBtn", null, ads.ClickHideBanner, "Hide banner");
            Ui.Btn(root, "ShowRectBtn", null, ads.ClickShowRect, "Show rect");
            Ui.Btn(root, "HideRectBtn", null, ads.ClickHideRect, "Hide rect");

            GameObject gdtRoot = Ui.Obj("GDT", null);
            // Ui.Gdt first creates the Native1 and Native2 slots under gdtRoot and then adds GDT
            // wired to them; the three buttons bind to that instance.
            GDT gdt = Ui.Gdt(gdtRoot);
            Ui.Btn(gdtRoot, "RewardBtn", null, gdt.ShowReward, "Reward video");
            Ui.Btn(gdtRoot, "InterstitialBtn", null, gdt.ShowUnifiedInterstitial, "Interstitial");
            Ui.Btn(gdtRoot, "NativeBtn", null, gdt.ShowNativeExpress, "Native");

            GameObject ttRoot = Ui.Obj("TtadManager", null);
            // TtadManager is added with AddComponent rather than Ui.Add, so this builder sets none
            // of its fields.
            TtadManager tt = ttRoot.AddComponent<TtadManager>();
            Ui.Btn(ttRoot, "SplashBtn", null, tt.ShowSplash, "Splash");
            Ui.Btn(ttRoot, "BannerBtn", null, tt.BannerBtnClick, "Banner");
            Ui.Btn(ttRoot, "BannerHideBtn", null, tt.BannerHidden, "Hide banner");
            Ui.Btn(ttRoot, "InteractionBtn", null, tt.InteractionBtnClick, "Interaction");
            Ui.Btn(ttRoot, "InfoBtn", null, tt.inInformation, "Information");
            Ui.Btn(ttRoot, "InfoHideBtn", null, tt.InfoHidden, "Hide information");
            Ui.Btn(ttRoot, "SkipBtn", null, tt.skip, "Skip");
        }
    }
}
