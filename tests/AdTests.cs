using System.Collections.Generic;
using Heyzap;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
    [Fact]
    public void AdsStartAndFetchOnlyTheTypesWithNothingReady()
    {
        Scene.Ads();
        Run(0.1f);
        Assert.True(HZInterstitialAd.IsAvailable() && HZVideoAd.IsAvailable() && HZIncentivizedAd.IsAvailable());

        AdManager.Instance.ShowInterstitialStatic();
        List<string> fetched = new List<string>();
        HZInterstitialAd.SetDisplayListener((state, tag) => fetched.Add("interstitial " + state));
        HZIncentivizedAd.SetDisplayListener((state, tag) => fetched.Add("incentivized " + state));
        AdManager.Instance.FetchAds();
        Assert.Equal(new[] { "interstitial available" }, fetched);
    }

    [Fact]
    public void BannerShowsWhileEnabledAndIsDestroyedWhenDisabled()
    {
        Scene.Ads();
        Run(0.1f);
        GameObject banner = Scene.Make("Banner");
        banner.AddComponent<Banner>();
        Assert.Equal(HZBannerShowOptions.POSITION_BOTTOM, HZBannerAd.shownPosition);
        Assert.True(Field<bool>(AdManager.Instance, "isBannerShowing"));

        banner.SetActive(false);
        Assert.Null(HZBannerAd.shownPosition);
    }

    [Fact]
    public void InterstitialShowsOnceAtStartVideoOnlyWhenReadyAndTestSuiteOpens()
    {
        Scene.Ads();
        Run(0.1f);
        List<string> shown = new List<string>();
        HZInterstitialAd.SetDisplayListener((state, tag) => shown.Add(state));
        Scene.Make("ShowAd").AddComponent<ShowAd>();
        Run(0.1f, 3);
        Assert.Equal(new[] { "show", "hide" }, shown);

        AdManager.Instance.ShowInterstitialVideo();
        Assert.False(HZVideoAd.IsAvailable());
        AdManager.Instance.ShowInterstitialVideo();

        Assert.Contains("test suite", Logged(() => AdManager.Instance.TestSuite()));
    }

    [Fact]
    public void ChanceVideoWatchedGivesAChanceAbandonedEndsTheGameNotReadyDoesNothing()
    {
        Play("Level1");
        UIManager ui = UIManager.Instance;
        ui.uiPanels.rewardVideo.SetActive(true);
        AdManager.Instance.ShowRewardVideo("chance");
        Assert.False(ui.uiPanels.rewardVideo.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(4, VehicleCollision.Instance.Chances);
        Assert.Equal("0/4", ui.uiPanels.chancesText.text);

        AdManager.Instance.ShowRewardVideo("chance");
        Assert.Equal(4, VehicleCollision.Instance.Chances);
        Assert.False(ui.uiPanels.gameLose.activeSelf);

        AdManager.Instance.FetchAds();
        HZIncentivizedAd.viewerCompletes = false;
        AdManager.Instance.ShowRewardVideo("chance");
        Assert.True(ui.uiPanels.gameLose.activeSelf);
        Assert.Equal(4, VehicleCollision.Instance.Chances);
    }

    [Fact]
    public void SkipVideoWatchedCompletesTheLevelAndLoadsTheNextAbandonedChangesNothing()
    {
        Play("Level1");
        HZIncentivizedAd.viewerCompletes = false;
        AdManager.Instance.ShowRewardVideo("skip");
        Assert.Equal("Level1", MadLevel.currentLevelName);
        Assert.False(MadLevelProfile.IsCompleted("Level1"));

        AdManager.Instance.FetchAds();
        HZIncentivizedAd.viewerCompletes = true;
        AdManager.Instance.ShowRewardVideo("skip");
        Assert.True(MadLevelProfile.IsCompleted("Level1"));
        Assert.Equal("Level2", MadLevel.currentLevelName);
        Assert.Equal("Loading", UnityEngine.SceneManagement.SceneManager.GetSceneAt(0).name);
    }
}
