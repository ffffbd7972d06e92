/*
 * Checks how hints are counted, spent, saved and bought, plus the ad and audio helpers around
 * them, in the simulated scene. GameManager.Instance holds the count that TipsManager, ADS and
 * IAPManager change, and PlayerPrefs and the quit event show when it is written. The Scene
 * constructor's isTest flag chooses between the test-mode starting count of 50 and the saved
 * count.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class HintTests
{
    [Fact]
    public void HintCountIsFiftyInTestModeAndSavedOnEveryChange()
    {
        using var s = new Scene();
        var game = GameManager.Instance;
        Assert.Equal(50, game.tipsCount);
        // Each change is written at once: 50 + 3 gives 53 saved, and spending one gives 52.
        game.AddTipsCount(3);
        Assert.Equal(53, PlayerPrefs.GetInt(GameManager.TipsCountSaveKey));
        Assert.True(game.UseTipsCount());
        Assert.Equal(52, PlayerPrefs.GetInt(GameManager.TipsCountSaveKey));
    }

    [Fact]
    public void HintCountOutsideTestModeIsTheSavedOneSpentToZeroAndSavedOnQuit()
    {
        using var s = new Scene(isTest: false);
        var game = GameManager.Instance;
        Assert.False(game.UseTipsCount());
        game.AddTipsCount(1);
        Assert.True(game.UseTipsCount());
        Assert.False(game.UseTipsCount());
        game.AddTipsCount(4);
        // The saved values are cleared before quitting. A fresh GameManager still reads back 4,
        // which shows that the quit itself writes the count.
        PlayerPrefs.DeleteAll();
        Application.Quit();
        Assert.Equal(4, s.Build<GameManager>("GameManager", m => m.isTest = false).tipsCount);
    }

    [Theory]
    [InlineData(true, "A wrench could loosen something in the bathroom.")]
    [InlineData(false, "")]
    public void ShowTipsSpendsAHintOnTheTipThePuzzleSet(bool isTest, string shown)
    {
        using var s = new Scene(isTest);
        TipsManager.Instance.SetTipsById(2);
        TipsManager.Instance.ShowTips();
        // With no hints left outside test mode, nothing is spent and no tip text appears.
        Assert.Equal(isTest ? 49 : 0, GameManager.Instance.tipsCount);
        Assert.Equal(shown, Scene.DialogText);
    }

    [Fact]
    public void RewardedAdAddsAHint()
    {
        using var s = new Scene();
        var ads = s.Build<ADS>("ADS", a => a.gameObject.AddComponent<Button>());
        // The first call, made before any frame, leaves the count at 50; only the call after a
        // step adds one.
        ads.ShowRewardedAd();
        Assert.Equal(50, GameManager.Instance.tipsCount);
        Engine.Step();
        ads.ShowRewardedAd();
        Assert.Equal(51, GameManager.Instance.tipsCount);
    }

    [Fact]
    public void HintPacksAddTheirHintsAndEveryAnswerHidesTheWaitPanel()
    {
        using var s = new Scene();
        var panel = s.Make("WaitPanel");
        var iap = s.Build<IAPManager>("IAPManager", m => m.waitPanel = panel);
        iap.ShowWaitPanel();
        // With no answer, the wait panel hides itself between 9.9 s and 10.1 s.
        Engine.Run(9.9f);
        Assert.True(panel.activeSelf);
        Engine.Run(0.2f);
        Assert.False(panel.activeSelf);

        iap.ShowWaitPanel();
        iap.OnPurchaseComplete1(new Product());
        Assert.False(panel.activeSelf);
        iap.OnPurchaseComplete2(new Product());
        iap.OnPurchaseComplete3(new Product());
        // Together the three packs add 16 to the starting 50. A removal or a failure only hides
        // the panel and adds nothing.
        Assert.Equal(66, GameManager.Instance.tipsCount);
        iap.ShowWaitPanel();
        iap.OnPurchaseRemove(new Product());
        Assert.False(panel.activeSelf);
        iap.ShowWaitPanel();
        iap.OnPurchaseFailed(new Product(), PurchaseFailureReason.PaymentDeclined);
        Assert.False(panel.activeSelf);
        Assert.Equal(66, GameManager.Instance.tipsCount);
    }

    [Fact]
    public void GdtAdsPassTheIdsToTheActivityAndEachSetsUpItsOwnBridge()
    {
        using var s = new Scene();
        var ads = s.Build<GDTAdsMgr>("Ads");
        Assert.Contains("SetGDTAdsArg(YOUR_GDT_APP_ID, , YOUR_GDT_CUBE_AD_ID, YOUR_GDT_INTERSTITIAL_AD_ID, 320, 120000)", s.Output);
        // The interstitial load call is expected between 4.9 s and 5.1 s after creation.
        Engine.Run(4.9f);
        Assert.DoesNotContain("loadInterteristalAd", s.Output);
        Engine.Run(0.2f);
        Assert.Contains("loadInterteristalAd", s.Output);

        // Building a second manager makes it the static Instance.
        Assert.Same(s.Build<GDTAdsMgr>("Ads2"), GDTAdsMgr.Instance);
        ads.ShowBannerAd();
        ads.HideBannerAd();
        ads.ShowCubeAd();
        ads.HideCubeAd();
        ads.ShowInterstitialAd();
        foreach (var call in new[] { "showBannerAd", "hideBannerAd", "showCubeAd", "hideCubeAd", "showInterteristalAd" })
        {
            Assert.Contains(call, s.Output);
        }
    }

    [Fact]
    public void AudioManagerPlaysClipsByNameAndWarnsOfAnUnknownName()
    {
        using var s = new Scene();
        AudioManager.Instance.GetPlayByName("心跳");
        AudioManager.Instance.GetPlayByName("nothing");
        // A known name plays exactly once; an unknown one logs a warning that names it.
        Assert.Equal(1, s.Count("[sound] 心跳"));
        Assert.Contains("Warning: No audio clip named nothing", s.Output);
    }
}
