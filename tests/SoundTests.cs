/*
 * Checks the SoundManager's named clips and controls across its audio sources, along with the
 * Ambience and Sensor components that use it. Each case builds the manager with Scene helpers,
 * runs one frame so the manager can set up, and then inspects the sources returned by Sources.
 * One-shot names are checked through the clip last played as a one-shot, and looping names through
 * the assigned clip and the play state.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void EachNamePlaysItsClipOnItsSourceStopsStopAndMuteTogglesEverySource()
    {
        PlayerData player = Scene.Player();
        SoundManager sound = Scene.Sound();
        UIManager ui = Scene.UI();
        Run(0.1f);
        AudioSource[] sources = Sources(sound);
        // Each tuple gives a name, the index of the source it must use and the clip it must play
        // as a one-shot; several of these names share source 6.
        foreach ((string name, int source, string clip) in new[] { ("button", 2, "button"), ("gameWin", 6, "gameWin"),
            ("gameLose", 6, "gameLose"), ("seatbeltclick", 3, "seatBeltClick"), ("crash", 6, "crash"), ("ring", 6, "ring") })
        {
            sound.PlayClip(name);
            Assert.Equal(clip, sources[source].lastOneShot.name);
        }
        // These names assign a clip to their source and play it; the seat belt and sensor sources
        // must also loop.
        foreach ((string name, int source, string clip) in new[] { ("bgmusic", 0, "menu_bg"), ("gameplaybg", 1, "gameplay_bg"),
            ("seatbelt", 3, "seatBeltWarning"), ("sensorOuter", 4, "sensorOuter"), ("sensorInner", 4, "sensoInner") })
        {
            sound.PlayClip(name);
            Assert.True(sources[source].isPlaying);
            Assert.Equal(clip, sources[source].clip.name);
        }
        Assert.True(sources[3].loop && sources[4].loop);
        // Each stop call ends one kind of playback, and together they leave no source playing.
        sound.StopMenuBG();
        sound.StopGampeplayBG();
        sound.StopSeatBeltSFX();
        sound.StopSensorSFX();
        Assert.DoesNotContain(sources, source => source.isPlaying);

        // MuteAudio toggles: the first call mutes every source and shows the soundOff sprite, and
        // the second call reverses both.
        sound.MuteAudio();
        Assert.All(sources, source => Assert.True(source.mute));
        Assert.Same(ui.uiButtons.soundOff, ui.uiButtons.soundButton.GetComponent<UnityEngine.UI.Image>().sprite);
        sound.MuteAudio();
        Assert.All(sources, source => Assert.False(source.mute));
        Assert.Same(ui.uiButtons.soundOn, ui.uiButtons.soundButton.GetComponent<UnityEngine.UI.Image>().sprite);

        // Starting the engine lowers the menu music to 0.4, raises it to 0.7 by 1.1 seconds and
        // back to 1 by 1.4 seconds, while the engine clip plays on source 5.
        sound.PlayClip("enginestart");
        Assert.Equal(0.4f, sources[0].volume);
        Assert.Equal("engineStart", sources[5].lastOneShot.name);
        Run(1.1f);
        Assert.Equal(0.7f, sources[0].volume);
        Run(0.3f);
        Assert.Equal(1, sources[0].volume);
    }

    [Fact]
    public void AmbiencePlaysTheGameplayMusic()
    {
        SoundManager sound = Scene.Sound();
        Scene.Make("Ambience").AddComponent<Ambience>();
        Run(0.1f);
        Assert.True(Sources(sound)[1].isPlaying);
    }

    [Fact]
    public void SensorBeepsFollowEnemiesInTheZonesAndIsOffWithoutASensor()
    {
        SoundManager sound = Scene.Sound();
        // ProximitySensor on the player's car keeps the sensor objects active.
        Scene.Make("Car", "Player").AddComponent<CarData>().ProximitySensor = true;
        GameObject outer = Scene.Make("Sensor", parent: Scene.Make("outerSensor").transform);
        GameObject inner = Scene.Make("Sensor", parent: Scene.Make("innerSensor").transform);
        outer.AddComponent<Sensor>();
        inner.AddComponent<Sensor>();
        Run(0.1f);
        AudioSource beep = Sources(sound)[4];
        Collider enemy = Scene.Make("Car", "Enemy").AddComponent<Collider>();
        // Trigger messages are sent directly, so no physics step is needed; each zone entered
        // changes the beep clip, and the beep stops only once the enemy has left both zones.
        outer.SendMessage("OnTriggerEnter", enemy);
        Assert.Equal("sensoInner", beep.clip.name);
        inner.SendMessage("OnTriggerEnter", enemy);
        Assert.Equal("sensorOuter", beep.clip.name);
        outer.SendMessage("OnTriggerExit", enemy);
        Assert.True(beep.isPlaying);
        inner.SendMessage("OnTriggerExit", enemy);
        Assert.False(beep.isPlaying);

        // Host.Clear empties the scene so a car without ProximitySensor can be tested; its sensor
        // object ends up inactive.
        Host.Clear();
        Scene.Make("Car", "Player").AddComponent<CarData>();
        GameObject off = Scene.Make("Sensor", parent: Scene.Make("outerSensor").transform);
        off.AddComponent<Sensor>();
        Run(0.1f);
        Assert.False(off.activeSelf);
    }
}
