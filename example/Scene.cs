// The engine's part that the start plays: the objects that the game's scenes would hold, made as plain objects
// (no scene file, art or sound), with the game's own components joined as the scripts expect.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>An object in the scene; an inactive one waits for its fields before Awake, as the engine loads it.</summary>
    public static GameObject Make(string name, string tag = "Untagged", Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static Text Text(string name)
    {
        return Make(name).AddComponent<Text>();
    }

    /// <summary>The player's data, kept across scenes, with two cars and a level prefab for each level.</summary>
    public static PlayerData Player()
    {
        GameObject go = Make("PlayerData", active: false);
        PlayerData player = go.AddComponent<PlayerData>();
        player.vehicles = new[] { Car("Hatchback", 0, 0.5f, false), Car("Coupe", 1000, 0.8f, true) };
        player.simpleLevels = Enumerable.Range(1, 15).Select(i => Level("Level" + i)).ToArray();
        player.timeBasedLevels = Enumerable.Range(1, 15).Select(i => Level("TimeLevel" + i)).ToArray();
        player.challengeLevel = Level("ChallengeLevel");
        go.SetActive(true);
        return player;
    }

    static GameObject Car(string name, int price, float stats, bool sensor)
    {
        GameObject car = Host.Prefab(name);
        car.tag = "Player";
        CarData data = car.AddComponent<CarData>();
        Host.Set(data, "vehiclePrice", price);
        Host.Set(data, "seatCam", Make("SeatCamera", parent: car.transform, active: false));
        data.speed = data.brake = data.acceleration = stats;
        data.ProximitySensor = sensor;
        car.AddComponent<RCC_CarControllerV3>().engineStartClip = new AudioClip { name = "engineStart", length = 3 };
        car.AddComponent<VehicleCollision>();
        Make("Body", "VehicleCollider", car.transform).AddComponent<Collider>();
        return car;
    }

    /// <summary>A level: three parking spots, the first shown, each with its two triggers.</summary>
    static GameObject Level(string name)
    {
        GameObject level = Host.Prefab(name);
        ParkingScript parking = level.AddComponent<ParkingScript>();
        parking.CompletionRewardDollars = 1000;
        GameObject[] spots = new GameObject[3];
        for (int i = 0; i < spots.Length; i++)
        {
            spots[i] = Make("Spot" + (i + 1), parent: level.transform, active: i == 0);
            spots[i].AddComponent<ParkingSpot>();
            Make("Trigger1", "Trigger1", spots[i].transform).AddComponent<ParkingCollider>().isThisFirstCollider = true;
            Make("Trigger2", "Trigger2", spots[i].transform).AddComponent<ParkingCollider>();
        }
        Host.Set(parking, "parkingSpots", spots);
        return level;
    }

    /// <summary>The sound manager with its seven sources, in their order, and a clip named after each field.</summary>
    public static SoundManager Sound()
    {
        GameObject go = Make("SoundManager", active: false);
        for (int i = 0; i < 7; i++) go.AddComponent<AudioSource>();
        SoundManager sound = go.AddComponent<SoundManager>();
        foreach (FieldInfo clip in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            clip.SetValue(sound, new AudioClip { name = clip.Name });
        go.SetActive(true);
        return sound;
    }

    public static UIManager UI()
    {
        UIManager ui = Make("UIManager", "UIManager").AddComponent<UIManager>();
        GameObject rewardVideo = Make("RewardVideoPanel", active: false);
        rewardVideo.AddComponent<RewardPanelTimer>();
        ui.uiPanels = new UIPanels { gameLose = Make("GameLosePanel", active: false), rewardVideo = rewardVideo,
            dollarsText = Text("DollarsText"), chancesText = Text("ChancesText"), TimeText = Text("TimeText") };
        ui.uiButtons = new UIButtons { ParkButton = Make("ParkButton"), soundButton = Make("SoundButton"), soundOn = new Sprite(), soundOff = new Sprite() };
        ui.uiButtons.soundButton.AddComponent<Image>();
        return ui;
    }

    public static AdManager Ads()
    {
        GameObject go = Make("Ads");
        go.AddComponent<InitHeyZap>();
        return go.AddComponent<AdManager>();
    }

    public static PlayerVehicleSpawner VehicleSpawner(bool gameplay)
    {
        GameObject go = Make("PlayerVehicleSpawner", active: false);
        PlayerVehicleSpawner spawner = go.AddComponent<PlayerVehicleSpawner>();
        Host.Set(spawner, "isThisGameplayScene", gameplay);
        go.SetActive(true);
        return spawner;
    }

    public static Loadscene Loading(bool extension, string sceneName)
    {
        GameObject go = Make("Loadscene", active: false);
        Loadscene loading = go.AddComponent<Loadscene>();
        Host.Set(loading, "ExtensionLoading", extension);
        Host.Set(loading, "sceneNameToLoad", sceneName);
        Host.Set(loading, "loadingProgbar", Make("LoadingBar").AddComponent<Slider>());
        Host.Set(loading, "loadingText", Text("LoadingText"));
        go.SetActive(true);
        return loading;
    }

    /// <summary>Fills a level's scenes: the loading screen, in extension mode, then the gameplay.</summary>
    public static void Fill(string sceneName)
    {
        Sound();
        if (sceneName == "Loading")
        {
            Loading(true, "Gameplay");
            return;
        }
        UI();
        Ads();
        Make("GuideArrow").AddComponent<GuideArrow>();
        Make("Ambience").AddComponent<Ambience>();
        VehicleSpawner(true);
        Make("LevelSpawner").AddComponent<LevelSpawner>();
    }
}
