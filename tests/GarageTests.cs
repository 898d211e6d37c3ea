using MadLevelManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GarageTests : GameTest
{
    PlayerData player;

    /// <summary>
    /// Every test starts from a fresh player that gets 0.1 s to load.
    /// </summary>
    public GarageTests()
    {
        player = Scene.Player();
        Run(0.1f);
    }

    [Fact]
    public void BrowsingStopsAtBothEndsIsSavedAndGivesTheBrowsedCarsStats()
    {
        // Defaults are no money, the first car owned and the "Medium" quality preset saved.
        Assert.Equal(0, player.Dollars);
        Assert.True(player.isVehiclePurchased());
        Assert.Equal("Medium", PlayerPrefs.GetString("QualitySettings"));

        // Browsing is clamped. Going back from index 0 stays at 0, and two steps forward stop at
        // 1, the last car. The index is saved to the profile.
        player.PreviousVehicle();
        Assert.Equal(0, player.Index);
        player.NextVehicle();
        player.NextVehicle();
        Assert.Equal(1, MadLevelProfile.GetProfileInteger("index"));
        Assert.Equal(0.8f, player.GetSpeedValue());
        Assert.Equal(0.8f, player.GetBrakeValue());
        Assert.Equal(0.8f, player.GetAccelerationValue());
        Assert.Equal("Proximity Sensor: Yes", player.GetSensorValue());
        Assert.Equal(1000, player.GetVehiclePrice());
        Assert.False(player.isVehiclePurchased());
        Assert.False(player.IsCurrentVehicleSelected());
    }

    [Fact]
    public void BuyingPaysThePriceAndOwnsTheCarOnlyWithEnoughMoney()
    {
        UIManager ui = Scene.UI();
        player.NextVehicle();
        player.Dollars = 999;
        // 999 is one short of the 1000 price, so the purchase is refused with a log and nothing
        // changes.
        Assert.Contains("Not Enough money", Logged(player.BuyCurrentVehicle));
        Assert.Equal(999, player.Dollars);
        Assert.False(player.isVehiclePurchased());

        // 1500 minus the 1000 price leaves 500, which the dollars text shows.
        player.Dollars = 1500;
        player.BuyCurrentVehicle();
        Assert.Equal(500, player.Dollars);
        // The profile key must match exactly as spelled.
        Assert.True(MadLevelProfile.GetProfileBoolean("car1IsPurchsed"));
        Assert.Equal("500", ui.uiPanels.dollarsText.text);
    }

    [Fact]
    public void TheChosenCarIsSavedAndSpawnedDrivableInGameplayAndAsAModelInMenus()
    {
        player.NextVehicle();
        player.SelectVehicle();
        Assert.True(player.IsCurrentVehicleSelected());
        Assert.Equal(1, MadLevelProfile.GetProfileInteger("selectedIndex"));

        // In a gameplay level the spawned car is drivable. In the Garage the same car is a model
        // with its controller disabled.
        MadLevel.LoadLevelByName("ChallengeLevel");
        RCC_CarControllerV3 car = Scene.VehicleSpawner(true).PlayerVehicle.GetComponent<RCC_CarControllerV3>();
        Assert.Equal(1000, car.GetComponent<CarData>().VehiclePrice);
        Assert.True(car.enabled);
        Assert.Equal(1500, car.engineTorque);
        Assert.Equal(120, car.maxspeed);

        SceneManager.LoadScene("Garage");
        Scene.VehicleSpawner(false);
        Assert.False(GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().enabled);
    }

    [Fact]
    public void TheLevelOfTheCurrentGroupAndArgumentsIsSpawnedUnderTheSpawner()
    {
        foreach (string level in new[] { "Level2", "TimeLevel3", "ChallengeLevel" })
        {
            MadLevel.LoadLevelByName(level);
            GameObject spawner = Scene.Make("LevelSpawner");
            spawner.AddComponent<LevelSpawner>();
            // The spawned level object takes the level's name and is parented to the spawner.
            Assert.Equal(level, ParkingScript.Instance.name);
            Assert.Same(spawner.transform, ParkingScript.Instance.transform.parent);
        }
    }

    [Fact]
    public void ResetClearsTheProfileAndSetsTheMoney()
    {
        MadLevelProfile.SetCompleted("Level1", true);
        GameObject reset = Scene.Make("ResetProfile", active: false);
        reset.AddComponent<ResetProfile>().reset = true;
        // The reset runs on enable. Completion and the first-play flag clear at once, and the
        // 500000 money lands a frame later.
        reset.SetActive(true);
        Assert.False(MadLevelProfile.IsCompleted("Level1"));
        Assert.False(MadLevelProfile.GetProfileBoolean("GamePlayedFirstTime"));
        Run(0.1f);
        Assert.Equal(500000, player.Dollars);
    }
}
