/*
 * Wraps Heyzap ad calls for the game and turns the results of rewarded videos into game actions.
 * The first instance to wake becomes the shared Instance. Start registers the banner and
 * rewarded-video listeners and then fetches each ad type that is not yet loaded. The Show methods
 * for video and rewarded ads check availability first and do nothing if no ad is ready. The
 * rewarded listener reads the tag passed to ShowRewardVideo: "chance" grants or denies another
 * chance on the vehicle, and "skip" completes the current level and loads the next one.
 */
using Heyzap;
using MadLevelManager;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts such as Banner can only use it after this component has
    /// woken.
    /// </summary>
    public static AdManager Instance;

    /// <summary>
    /// Set true when the banner listener reports "loaded" and false on "error".
    /// </summary>
    private bool isBannerShowing;
    private HZBannerAd.AdDisplayListener bannerListener;
    private HZIncentivizedAd.AdDisplayListener rewardVideoListener;
    private HZInterstitialAd.AdDisplayListener interstitialListener;
    private static HZIncentivizedAd.AdDisplayListener cachedIncentivizedListener;
    private static HZInterstitialAd.AdDisplayListener cachedInterstitialListener;

    private void Awake()
    {
        // Only the first AdManager claims Instance, and a later one leaves it unchanged.
        if (Instance == null)
        {
            Instance = this;
        }
        else if (this != Instance)
        {
        }
    }

    // Use this for initialization
    private void Start()
    {
        // The listeners are registered before the first fetch, so callbacks from that fetch
        // already reach them.
        SetBannerListener();
        SetRewardListener();
        FetchAds();
    }

    /// <summary>
    /// Requests only the ad types that are not already loaded, so repeated calls do not fetch an ad
    /// that is ready again.
    /// </summary>
    public void FetchAds()
    {
        if (!HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Fetch();
        }
        if (!HZVideoAd.IsAvailable())
        {
            HZVideoAd.Fetch();
        }
        if (!HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Fetch();
        }
    }

    public void ShowBanner()
    {
        HZBannerShowOptions showOptions = new HZBannerShowOptions();
        showOptions.Position = HZBannerShowOptions.POSITION_BOTTOM;

        HZBannerAd.ShowWithOptions(showOptions);
    }

    public void HideBanner()
    {
        HZBannerAd.Hide();
    }

    public void DestroyBanner()
    {
        HZBannerAd.Destroy();
    }

    public void ShowInterstitialStatic()
    {
        HZInterstitialAd.Show();
    }

    public void ShowInterstitialVideo()
    {
        // When no video is loaded this does nothing and does not start a fetch.
        if (HZVideoAd.IsAvailable())
        {
            HZVideoAd.Show();
        }
    }

    public void ShowRewardVideo(string tag)
    {
        HZIncentivizedShowOptions incentivizedOptions = new HZIncentivizedShowOptions();
        // The tag comes back to the reward listener as adTag: "chance" and "skip" trigger game
        // actions, and any other tag shows the ad with no effect.
        incentivizedOptions.Tag = tag;

        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.ShowWithOptions(incentivizedOptions);
        }
    }

    public void TestSuite()
    {
        HeyzapAds.ShowMediationTestSuite();
    }

    public bool isRewardAdAvailable()
    {
        return HZIncentivizedAd.IsAvailable();
    }

    private void SetBannerListener()
    {
        bannerListener = new HZBannerAd.AdDisplayListener(
                (string adState, string adTag) => {

                    if (adState == "loaded")
                    {
                        isBannerShowing = true;
                    }

                    if (adState == "error")
                        isBannerShowing = false;

                    if (adState == "click")
                    {

                    }
                });
        HZBannerAd.SetDisplayListener(bannerListener);
    }

    private void SetRewardListener()
    {
        // Results are matched on state strings from the SDK and on the tag given in
        // ShowRewardVideo.
        rewardVideoListener = new HZIncentivizedAd.AdDisplayListener(
                (string adState, string adTag) =>
                {
                    if (adState.Equals("incentivized_result_complete"))
                    {
                        Debug.Log("incentivized_result_complete");
                        // A completed "chance" view closes the reward panel, sets timeScale back
                        // to 1 so the game runs again, and adds one chance.
                        if (adTag == "chance")
                        {
                            UIManager.Instance.uiPanels.rewardVideo.SetActive(false);
                            Time.timeScale = 1f;
                            VehicleCollision.Instance.Chances++;
                        }
                        else if(adTag =="skip")
                        {
                            // The current level is marked completed in the profile first, and then
                            // the next level of type Level is loaded.
                            MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
                            MadLevelManager.MadLevel.LoadNext(MadLevelManager.MadLevel.Type.Level);
                        }

                    }
                    // Only an incomplete "chance" view ends the game; an incomplete "skip" view
                    // changes nothing.
                    if (adState.Equals("incentivized_result_incomplete")&& adTag =="chance")
                    {
                        VehicleCollision.Instance.GameOver();
                    }
                });
        HZIncentivizedAd.SetDisplayListener(rewardVideoListener);
    }

    private void SetInterstitialListener()
    {
        // Every state branch in this listener is empty, so registering it has no effect on the
        // game.
        HZInterstitialAd.AdDisplayListener listener = new HZInterstitialAd.AdDisplayListener(
                (string adState, string adTag) =>
                {
                    if (adState.Equals("show"))
                    {

                    }
                    if (adState.Equals("hide"))
                    {

                    }
                    if (adState.Equals("click"))
                    {

                    }
                    if (adState.Equals("failed"))
                    {

                    }
                    if (adState.Equals("available"))
                    {

                    }
                    if (adState.Equals("fetch_failed"))
                    {

                    }
                    if (adState.Equals("audio_starting"))
                    {

                    }
                    if (adState.Equals("audio_finished"))
                    {

                    }
                });

        HZInterstitialAd.SetDisplayListener(listener);
    }
}
