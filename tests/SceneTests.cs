/*
 * Drives scene-level components through simulated frames and checks what they produce: the loading
 * screen's progress and tap-to-continue flow, the mode that moves on to a level's next scene, the
 * menu, orbit, follow and seat cameras, the saved graphics preset, timed activation and
 * destruction, and the 2D gun's rockets. Each test builds objects with Scene helpers, fills
 * private fields through Host.Set, advances time with Run and asserts on scene, transform, audio
 * or component state. Some objects stay inactive until their fields are set, so their Awake and
 * OnEnable code sees the configured values.
 */
using MadLevelManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void LoadingScreenFollowsTheLoadThenATapPlaysTheMenuMusicAndOpensTheScene()
    {
        SoundManager sound = Scene.Sound();
        // The first argument selects extension mode; false gives the plain loading screen, which
        // waits for a tap before opening the named scene.
        Loadscene loading = Scene.Loading(false, "MainMenu");
        // Field reads the private progress bar and label so their values can be checked directly.
        Slider bar = Field<Slider>(loading, "loadingProgbar");
        Text text = Field<Text>(loading, "loadingText");
        Run(0);
        Assert.Equal("LOADING...", text.text);
        // Partway through the load the bar reads 0.3; later it must reach exactly 1, and only then
        // does the label switch to the tap prompt.
        Run(1, 2);
        Assert.Equal(0.3f, bar.value);
        Run(0.1f, 5);
        Assert.Equal(1, bar.value);
        Assert.Equal("TAP TO CONTINUE", text.text);
        // The target scene is not open yet, because the first scene still has an empty name before
        // the tap.
        Assert.Equal("", SceneManager.GetSceneAt(0).name);

        // The tap starts the menu music on source 0 one frame before the scene switch.
        Host.Tap();
        Run(0.1f);
        Assert.True(Sources(sound)[0].isPlaying);
        Run(0.1f);
        Assert.Equal("MainMenu", SceneManager.GetSceneAt(0).name);
    }

    [Fact]
    public void LoadingInExtensionModeStopsTheMenuMusicAndGoesOnToTheLevelsNextScene()
    {
        // Selecting Level1 first gives extension mode a current level, and that level's next
        // scene, Gameplay, is the expected destination.
        MadLevel.LoadLevelByName("Level1");
        SoundManager sound = Scene.Sound();
        // The menu music is started by hand so the test can see extension mode stop it on the
        // first frame.
        Sources(sound)[0].Play();
        Scene.Loading(true, "Gameplay");
        Run(0);
        Assert.False(Sources(sound)[0].isPlaying);
        Run(0.5f, 6);
        Assert.Equal("Gameplay", SceneManager.GetSceneAt(0).name);
    }

    [Fact]
    public void CamerasAnimateOrbitFollowAndSwapWithTheSeatCamera()
    {
        GameObject animated = Scene.Make("MenuCamera");
        Animator animator = animated.AddComponent<Animator>();
        CameraAnimator cameraAnimator = animated.AddComponent<CameraAnimator>();
        Run(0.1f);
        // The Menu flag is raised on start, and PlayGarageAnimation clears it at once, without
        // waiting for a frame.
        Assert.True(animator.GetBool("Menu"));
        cameraAnimator.PlayGarageAnimation();
        Assert.False(animator.GetBool("Menu"));

        GameObject car = Scene.Make("Car", "Player");
        // The seat camera starts inactive and is linked to the car through the private seatCam
        // field, which SeatCamera toggles later.
        GameObject seat = Scene.Make("SeatCamera", active: false);
        Host.Set(car.AddComponent<CarData>(), "seatCam", seat);
        GameObject orbit = Scene.Make("OrbitCamera");
        orbit.transform.eulerAngles = new Vector3(12, 0, 0);
        orbit.AddComponent<CameraOrbit>();
        Run(0.1f);
        // The expected position is 100 units from the origin at a 12-degree pitch: 100·sin 12° ≈
        // 20.79 up and 100·cos 12° ≈ 97.81 back.
        Assert.Equal(0, orbit.transform.position.x, 3);
        Assert.Equal(20.79f, orbit.transform.position.y, 2);
        Assert.Equal(-97.81f, orbit.transform.position.z, 2);
        // One unit of horizontal input must move the yaw to 5 degrees, and the large vertical
        // input must leave the pitch at exactly 70.
        TouchControlsKit.TCKInput.SetAxis("Touchpad0", TouchControlsKit.EAxisType.Horizontal, 1);
        TouchControlsKit.TCKInput.SetAxis("Touchpad0", TouchControlsKit.EAxisType.Vertical, -100);
        Run(0.1f);
        Assert.Equal(70, orbit.transform.eulerAngles.x, 2);
        Assert.Equal(5, orbit.transform.eulerAngles.y, 2);

        GameObject follow = Scene.Make("FollowCamera");
        SmoothFollow smoothFollow = follow.AddComponent<SmoothFollow>();
        Host.Set(smoothFollow, "target", car.transform);
        // Damping of 100 makes the camera reach its goal within one frame, so exact positions can
        // be asserted.
        Host.Set(smoothFollow, "rotationDamping", 100f);
        Host.Set(smoothFollow, "heightDamping", 100f);
        car.transform.eulerAngles = new Vector3(0, 90, 0);
        Run(0.1f);
        // With the car turned 90 degrees its forward points along +x, so a camera 10 units behind
        // and 5 above sits at (-10, 5, 0).
        Assert.Equal(-10, follow.transform.position.x, 3);
        Assert.Equal(5, follow.transform.position.y, 3);
        Assert.Equal(0, follow.transform.position.z, 3);

        SeatCamera seatCamera = follow.AddComponent<SeatCamera>();
        Run(0.1f);
        // Each ChangeCamera call swaps which of the seat camera and the follow camera is active,
        // so two calls restore the starting state.
        seatCamera.ChangeCamera();
        Assert.True(seat.activeSelf);
        Assert.False(follow.activeSelf);
        seatCamera.ChangeCamera();
        Assert.False(seat.activeSelf);
        Assert.True(follow.activeSelf);
    }

    [Fact]
    public void TheSavedGraphicsPresetSetsTheLightAndAmbientColour()
    {
        // The preset must be saved before the first Run; Low turns the directional light off and
        // applies lowAmbient as the ambient colour.
        PlayerPrefs.SetString("QualitySettings", "Low");
        GameObject light = Scene.Make("Light");
        sGraphicsSettings settings = Scene.Make("Graphics").AddComponent<sGraphicsSettings>();
        settings.dirLight = light;
        settings.lowAmbient = new Color(0.1f, 0.1f, 0.1f, 1);
        Run(0.1f);
        Assert.False(light.activeSelf);
        Assert.Equal(settings.lowAmbient, RenderSettings.ambientLight);
    }

    [Fact]
    public void TimedObjectsActivateDeactivateDestroyReloadAndSelfDestruct()
    {
        // Loading Level makes it the current scene, which the reload entry later reopens.
        SceneManager.LoadScene("Level");
        GameObject shown = Scene.Make("Shown", active: false), hidden = Scene.Make("Hidden"), doomed = Scene.Make("Doomed");
        GameObject timed = Scene.Make("Timed", active: false);
        // Three entries fire after one second and the reload fires after two; the reload entry
        // needs no target.
        timed.AddComponent<TimedObjectActivator>().entries.entries = new[]
        {
            new TimedObjectActivator.Entry { target = shown, action = TimedObjectActivator.Action.Activate, delay = 1 },
            new TimedObjectActivator.Entry { target = hidden, action = TimedObjectActivator.Action.Deactivate, delay = 1 },
            new TimedObjectActivator.Entry { target = doomed, action = TimedObjectActivator.Action.Destroy, delay = 1 },
            new TimedObjectActivator.Entry { action = TimedObjectActivator.Action.ReloadLevel, delay = 2 },
        };
        timed.SetActive(true);
        GameObject destructor = Scene.Make("Destructor", active: false);
        GameObject child = Scene.Make("Child", parent: destructor.transform);
        // With m_DetachChildren set, the child is unparented before its parent is destroyed, so it
        // survives with no parent.
        Host.Set(destructor.AddComponent<TimedObjectDestructor>(), "m_DetachChildren", true);
        destructor.SetActive(true);
        string reloaded = null;
        // Each scene Host loads is reported through this callback, which records the reload.
        Host.SceneLoaded = scene => reloaded = scene;
        Run(0.9f);
        Assert.False(shown.activeSelf);
        // Destroyed Unity objects convert to false, so these checks on either side of the
        // one-second mark, at 0.9 and 1.1 seconds, prove the destruction.
        Assert.True(destructor);
        Run(0.2f);
        Assert.True(shown.activeSelf);
        Assert.False(hidden.activeSelf);
        Assert.False(doomed);
        Assert.False(destructor);
        Assert.True(child);
        Assert.Null(child.transform.parent);
        // At 2.1 seconds the reload entry has fired.
        Run(1);
        Assert.Equal("Level", reloaded);
    }

    [Fact]
    public void TheGunFiresARocketByFacingAndEachRocketIsGoneAfterThreeQuartersOfASecond()
    {
        GameObject player = Scene.Make("Player");
        Animator animator = player.AddComponent<Animator>();
        Examples.TwoDPlayerControl control = player.AddComponent<Examples.TwoDPlayerControl>();
        GameObject rocket = Host.Prefab("Rocket");
        rocket.tag = "Rocket";
        rocket.AddComponent<rocketLifetime>();
        // The tag lets the fired rocket be found after the gun spawns it from the rocket's
        // Rigidbody2D.
        Scene.Make("Gun", parent: player.transform).AddComponent<Examples.TwoDGun>().rocket = rocket.AddComponent<Rigidbody2D>();
        TouchControlsKit.TCKInput.Press("shootButton");
        Run(0.1f);
        Assert.True(animator.GetBool("Shoot"));
        GameObject fired = GameObject.FindGameObjectWithTag("Rocket");
        Assert.Equal(20, fired.GetComponent<Rigidbody2D>().velocity.x);
        // A rocket lasts 0.75 seconds: it is still present at 0.6 seconds and gone at 0.9.
        Run(0.5f);
        Assert.True(fired);
        Run(0.3f);
        Assert.False(fired);

        // Facing left makes the rocket's speed -20 and turns it 180 degrees about z.
        control.facingRight = false;
        TouchControlsKit.TCKInput.Press("shootButton");
        Run(0.1f);
        fired = GameObject.FindGameObjectWithTag("Rocket");
        Assert.Equal(-20, fired.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(180, fired.transform.eulerAngles.z, 3);
    }
}
