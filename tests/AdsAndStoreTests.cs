// The ad paths, the ad test scene, the store and the review panel.
using UnityEngine;
using UnityEngine.Purchasing;
using Player;
using Xunit;
using static Play;

public class AdsAndStoreTests
{
    [Fact]
    public void AdmobInterfaceRunsTheRewardActionWhenTheSXPluginRewards()
    {
        // Start loads the game afresh. The reward action has already run when ShowRewardVideo
        // returns, as no wait comes before the check.
        Start();
        bool rewarded = false;
        AdmobInterface.instance.ShowRewardVideo(() => rewarded = true);
        Assert.True(rewarded);
    }

    [Fact]
    public void WelcomeOpensTheAdSceneWhoseButtonsReachThePluginsAndSkipComesBack()
    {
        Start();
        Do("click Welcome/ADSBtn");
        Assert.NotNull(Game.Find("ADSScene"));
        // The ad scene replaced the menu, as the main Canvas is gone.
        Assert.Null(Game.Find("Canvas"));

        // One log gathers the wait and all five clicks, so each expected line below may come from
        // any of them.
        string log = Log("wait 1.1", "click ADSScene/ShowBannerBtn", "click ADSScene/HideRectBtn", "click GDT/RewardBtn",
            "click GDT/InterstitialBtn", "click TtadManager/SplashBtn");
        Assert.Contains("LoadNativeExpress(480, 200, 0, 300, 0)", log);
        Assert.Contains("LoadNativeExpress(480, 199, 0, -300, 1)", log);
        Assert.Contains("SXADSWarpper.ShowAds(\"Banner\")", log);
        Assert.Contains("SXADSWarpper.HideAds(\"Rect\")", log);
        Assert.Contains("GDT:Unity收到回调:OnRewardVideoCompleted", log);
        Assert.Contains("GDT:Unity收到回调:OnUnifiedInterstitialClosed", log);
        Assert.Contains("Splash(\"TtadManager\")", log);

        // Skip leads back to the main scene, which opens on the start image.
        Do("click TtadManager/SkipBtn");
        Assert.Null(Game.Find("ADSScene"));
        Assert.True(Shown(PanelName.StartImage));
    }

    [Fact]
    public void TheStoreAnswersUnpaidAndOnlyACompletedPurchaseRemovesAds()
    {
        Assert.DoesNotContain("BuyBtn", Start());
        Do("click Canvas/StartImage");
        Do("click Canvas/ChoiceLevelPanel/RemoveAdsBtn");
        Do("click Canvas/Ad2Panel/bg/BuyBtn");
        // After the declined purchase the wait panel is hidden and isBuy stays 0.
        Assert.False(Game.Find("IAPManager/WaitPanel").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt(PersonData.isBuy));

        // The store here never raises the completion event, so it is raised by hand. That alone
        // sets isBuy both in prefs and in Manager.
        Game.Find("Canvas/Ad2Panel/bg/BuyBtn").GetComponent<IAPButton>().onPurchaseComplete.Invoke(new Product("remove_ads"));
        Assert.Equal(1, PlayerPrefs.GetInt(PersonData.isBuy));
        Assert.Equal(1, Manager.isBuy);

        Open(1, 1, 1);
        // With ads removed the hint opens straight away, and no reward video appears in the log.
        string log = Log("click Canvas/GamePanel/HintBtn");
        Assert.True(Shown(PanelName.HintPanel));
        Assert.DoesNotContain("ShowRewardVideo", log);
    }

    [Fact]
    public void TheReviewPanelOpensTheStorePageOnceAndRemembersIt()
    {
        Start();
        Do("click Canvas/StartImage", "click Canvas/ChoiceLevelPanel/ReviewBtn");
        string log = Log("click Canvas/ReviewPanel/bg/ReviewBtn", "click Canvas/ChoiceLevelPanel/ReviewBtn", "click Canvas/ReviewPanel/bg/ReviewBtn");
        // Two presses of the panel's button give exactly one store-page line in the log.
        Assert.Single(log.Split('\n'), line => line.StartsWith("OpenURL https://www.taptap.com/app/178334"));
        Assert.False(Game.Find("Canvas/ReviewPanel").activeSelf);

        // Restart keeps the saved prefs, so the remembered flag reads back as 1.
        Restart();
        Assert.Equal(1, Manager.isShow);
    }
}
