using MadLevelManager;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
    /// <summary>
    /// Each shortcut reads its singleton again on every use, so it follows the instances made by
    /// the latest Play call.
    /// </summary>
    static UIManager ui { get { return UIManager.Instance; } }
    static SoundManager sound { get { return SoundManager.Instance; } }
    static GameObject car { get { return PlayerVehicleSpawner.Instance.PlayerVehicle; } }

    /// <summary>
    /// The collider is tagged "Enemy". The default speed of 10 is fast enough to count, while 2.5
    /// in the next test is not.
    /// </summary>
    static void Crash(float speed = 10)
    {
        car.GetComponent<RCC_CarControllerV3>().speed = speed;
        car.SendMessage("OnCollisionEnter", new Collision { gameObject = Scene.Make("Wall", "Enemy") });
    }

    [Fact]
    public void CrashesCostChancesAndTheLastOneOffersTheRewardVideo()
    {
        Play("Level1");
        Crash();
        // Source 6 carries the one-shot effects. The crash clip plays as soon as the hit counts.
        Assert.Equal("crash", Sources(sound)[6].lastOneShot.name);
        // One of the three chances is used after the first counted hit.
        Assert.Equal("1/3", ui.uiPanels.chancesText.text);
        // Waiting 1.1 s clears the cooldown between counted hits. The 0.9 s wait in the next test
        // is too short.
        Run(1.1f);
        Crash();
        Run(1.1f);
        Crash();
        Assert.Equal(3, VehicleCollision.Instance.hit);
        Assert.True(ui.uiPanels.rewardVideo.activeSelf);
        Assert.False(ui.uiPanels.gameLose.activeSelf);
    }

    [Fact]
    public void CrashesCountOnlyFastEnemyHitsOutsideTheCooldownAndChallengeMode()
    {
        Play("Level1");
        // A hit at 2.5 is too slow to count. The untagged cone below does not count at any speed.
        Crash(2.5f);
        car.SendMessage("OnCollisionEnter", new Collision { gameObject = Scene.Make("Cone") });
        Assert.Equal(0, VehicleCollision.Instance.hit);
        // Of these three crashes only the first counts: the second comes at once and the third
        // only 0.9 s later, both inside the cooldown.
        Crash();
        Crash();
        Run(0.9f);
        Crash();
        Assert.Equal(1, VehicleCollision.Instance.hit);

        // The last chance with no reward video ready: a video ad, then game over.
        Heyzap.HZIncentivizedAd.ShowWithOptions(new Heyzap.HZIncentivizedShowOptions());
        // The 0.2 s wait lets the shown ad use up the video, so none is available when the last
        // chance goes.
        Run(0.2f);
        Crash();
        Run(1.1f);
        Crash();
        Assert.False(Heyzap.HZVideoAd.IsAvailable());
        Assert.True(ui.uiPanels.gameLose.activeSelf);
        Assert.False(ui.uiPanels.rewardVideo.activeSelf);

        // The scene is cleared so the challenge level starts with fresh singletons and a zero hit
        // count.
        Host.Clear();
        Play("ChallengeLevel");
        Crash();
        Assert.Equal(0, VehicleCollision.Instance.hit);
    }

    [Fact]
    public void RewardOfferFreezesTimeThenClosesAfterFifteenSecondsAndEndsTheGame()
    {
        Play("Level1");
        // Activating the offer alone sets timeScale to 0.
        ui.uiPanels.rewardVideo.SetActive(true);
        Assert.Equal(0, Time.timeScale);
        // The offer is still open after fourteen one-second steps. The step past 15 s closes it,
        // restores timeScale to 1 and shows the lose panel.
        Run(1, 14);
        Assert.True(ui.uiPanels.rewardVideo.activeSelf);
        Run(1.1f);
        Assert.False(ui.uiPanels.rewardVideo.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(ui.uiPanels.gameLose.activeSelf);
    }

    [Fact]
    public void PauseFreezesTimeWhileEnabled()
    {
        // The panel is active when the component is added, so time freezes at once.
        GameObject pause = Scene.Make("PausePanel");
        pause.AddComponent<PauseGame>();
        Assert.Equal(0, Time.timeScale);
        pause.SetActive(false);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ParkingEachSpotInTurnEndsTheLevelAndPaysTheReward()
    {
        Play("Level1");
        Collider body = GameObject.FindGameObjectWithTag("VehicleCollider").GetComponent<Collider>();
        for (int spot = 1; spot <= 3; spot++)
        {
            GameObject trigger1 = GameObject.FindGameObjectWithTag("Trigger1");
            // Spots go in order. Each round the guide arrow targets the parent of the one Trigger1
            // still active.
            Assert.Same(trigger1.transform.parent, GuideArrow.Instance.Target);
            trigger1.SendMessage("OnTriggerStay", body);
            GameObject.FindGameObjectWithTag("Trigger2").SendMessage("OnTriggerStay", body);
            // Two 0.1 s steps with both triggers held are enough to park one spot.
            Run(0.1f, 2);
            Assert.Equal(spot, ParkingScript.Instance.TimeParked);
            Assert.False(trigger1.activeInHierarchy);
        }
        // After the third spot no Trigger1 is left. Control, the arrow and the park button are all
        // off, and 1000 dollars are paid.
        Assert.Null(GameObject.FindGameObjectWithTag("Trigger1"));
        Assert.False(car.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.False(GuideArrow.Instance.gameObject.activeSelf);
        Assert.False(ui.uiButtons.ParkButton.activeSelf);
        Assert.Equal(1000, PlayerData.Instance.Dollars);
    }

    [Fact]
    public void ASpotIsParkedOnlyWhileBothTriggersHoldTheCar()
    {
        Play("Level1");
        Collider body = GameObject.FindGameObjectWithTag("VehicleCollider").GetComponent<Collider>();
        GameObject trigger1 = GameObject.FindGameObjectWithTag("Trigger1"), trigger2 = GameObject.FindGameObjectWithTag("Trigger2");
        trigger1.SendMessage("OnTriggerStay", body);
        trigger2.SendMessage("OnTriggerStay", body);
        // Leaving Trigger2 before the check runs means no spot is parked.
        trigger2.SendMessage("OnTriggerExit", body);
        Run(0.1f);
        Assert.Equal(0, ParkingScript.Instance.TimeParked);

        trigger2.SendMessage("OnTriggerStay", body);
        Run(0.1f, 3);
        Assert.Equal(1, ParkingScript.Instance.TimeParked);
    }

    [Fact]
    public void TimerCountsDownAndShowsTheLosePanelAtZero()
    {
        Play("TimeLevel1");
        Timer timer = Scene.Make("Timer").AddComponent<Timer>();
        // Shown as minutes and seconds without padding. After 0.5 s, 65.4 s reads "1:5".
        timer.time = 65.9f;
        Run(0.5f);
        Assert.Equal("1:5", ui.uiPanels.TimeText.text);
        // Two 33 s steps run past the remaining 65.4 s, so the clock ends at "0:0".
        Run(33, 2);
        Assert.Equal("0:0", ui.uiPanels.TimeText.text);
        Assert.True(ui.uiPanels.gameLose.activeSelf);
    }

    [Fact]
    public void ChallengeTimeGrowsWithTheCompletedTimeLevels()
    {
        Play("ChallengeLevel");
        // Completion marks stay set across rounds, so each milestone adds 30 s: 60, 90, 120, 150.
        foreach ((string level, int seconds) in new[] { ("", 60), ("TimeLevel5", 90), ("TimeLevel10", 120), ("TimeLevel15", 150) })
        {
            MadLevelProfile.SetCompleted(level, true);
            Timer timer = Scene.Make("Timer").AddComponent<Timer>();
            // A zero-length step lets the timer start before its time is read.
            Run(0);
            Assert.Equal(seconds, timer.time);
        }
    }

    [Fact]
    public void HudShowsByTheLevelsGroup()
    {
        foreach (string level in new[] { "Level1", "TimeLevel1", "ChallengeLevel" })
        {
            MadLevel.LoadLevelByName(level);
            GameObject chances = Scene.Make("Chances"), currency = Scene.Make("Currency");
            chances.AddComponent<ChanceDisabler>();
            currency.AddComponent<CurrencyTextDisabler>();
            GameObject time = new GameObject("Time", typeof(RectTransform));
            // The time panel starts at x 300 and is moved to 200 only in the challenge level.
            time.transform.position = new Vector3(300, 0, 0);
            time.AddComponent<TimeDisabler>();
            Run(0.1f);
            // Chances hide in the challenge level, currency shows only there, and the time panel
            // shows everywhere but Level1.
            bool challenge = level == "ChallengeLevel";
            Assert.Equal(!challenge, chances.activeSelf);
            Assert.Equal(challenge, currency.activeSelf);
            Assert.Equal(level != "Level1", time.activeSelf);
            Assert.Equal(challenge ? 200 : 300, time.transform.position.x);
        }
    }

    [Fact]
    public void ARingTakenPaysTheRewardShowsTheNextAndIsGoneLater()
    {
        Play("Level1");
        GameObject spawnerObject = Scene.Make("Rings", active: false);
        RingSpawner spawner = spawnerObject.AddComponent<RingSpawner>();
        spawner.reward = 50;
        // Both rings start inactive. Enabling the spawner shows only the first.
        spawner.rings = new[] { Scene.Make("Ring1", parent: spawnerObject.transform, active: false), Scene.Make("Ring2", parent: spawnerObject.transform, active: false) };
        foreach (GameObject ring in spawner.rings) ring.AddComponent<RingScript>();
        spawnerObject.SetActive(true);
        Run(0.1f);
        Assert.True(spawner.rings[0].activeSelf);
        Assert.False(spawner.rings[1].activeSelf);

        // Taking a ring plays its clip, counts it, pays the 50 reward and shows the next ring.
        spawner.rings[0].SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("VehicleCollider").GetComponent<Collider>());
        Assert.Equal("ring", Sources(sound)[6].lastOneShot.name);
        Assert.Equal(1, PlayerData.Instance.rings);
        Assert.Equal(50, PlayerData.Instance.Dollars);
        Assert.True(spawner.rings[1].activeSelf);
        Run(0.2f);
        // A destroyed Unity object converts to false. The taken ring lasts past 0.2 s and is gone
        // by 0.4 s.
        Assert.True(spawner.rings[0]);
        Run(0.2f);
        Assert.False(spawner.rings[0]);
    }
}
