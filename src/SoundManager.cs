/*
 * Routes named sound requests to the AudioSource components on its own object, with each index
 * serving one role. PlayClip maps a name to a source and clip and ignores names it does not
 * recognise. The engine-start sound lowers the background music, and the VolumeBack coroutine
 * raises it again. MuteAudio toggles every source and updates the sound button through UIManager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour
{

    public static SoundManager Instance;

    public AudioClip button, gameWin, gameLose;

    public AudioClip menu_bg, gameplay_bg;

    public AudioClip seatBeltWarning, seatBeltClick, crash, ring, sensorOuter, sensoInner;

    [HideInInspector]
    AudioSource[] audioSources;

    //0-background
    //1-gameplay
    //2-ButtonClicks
    //3-SeatBelt
    //4-Sensor

    RCC_CarControllerV3 rcc;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (this != Instance)
        {
            Destroy(gameObject);
        }
        // The object needs at least seven AudioSource components, since indexes up to 6 are used.
        audioSources = GetComponents<AudioSource>();
    }

    // Use this for initialization
    void Start()
    {
        audioSources[0].clip = menu_bg;
        audioSources[1].clip = gameplay_bg;
        audioSources[2].clip = button;
        // Source 4 loops, so a sensor clip repeats until StopSensorSFX stops it or another sensor
        // clip replaces it.
        audioSources[4].loop = true;
    }

    public void PlayClip(string name)
    {
        // Names are matched exactly and case-sensitively. The one-shot effects (win, lose, crash,
        // ring) share source 6 through PlayOneShot, so they can overlap.
        if (name == "button")
            audioSources[2].PlayOneShot(button);
        else if (name == "gameWin")
            audioSources[6].PlayOneShot(gameWin);
        else if (name == "gameLose")
            audioSources[6].PlayOneShot(gameLose);
        else if (name == "gameplaybg")
            audioSources[1].Play();
        else if (name == "bgmusic")
        {
            audioSources[0].Play();
        }
        else if (name == "seatbelt")
        {
            // The warning loops on source 3 until "seatbeltclick" or StopSeatBeltSFX stops it.
            audioSources[3].clip = seatBeltWarning;
            audioSources[3].loop = true;
            audioSources[3].Play();
        }
        else if (name == "seatbeltclick")
        {
            audioSources[3].Stop();
            audioSources[3].PlayOneShot(seatBeltClick, 0.5f);
        }
        else if (name == "enginestart")
        {
            // The start clip comes from the browsed vehicle's prefab (CurrentVehicle), and the
            // music drops to 0.4 while it plays.
            rcc = PlayerData.Instance.CurrentVehicle.GetComponent<RCC_CarControllerV3>();
            audioSources[0].volume = 0.4f;
            audioSources[5].PlayOneShot(rcc.engineStartClip);
            StartCoroutine(VolumeBack());
        }
        else if (name == "crash")
            audioSources[6].PlayOneShot(crash);
        else if (name == "ring")
            audioSources[6].PlayOneShot(ring);
        else if (name == "sensorOuter")
        {
            audioSources[4].clip = sensorOuter;
            audioSources[4].Play();
        }
        else if (name == "sensorInner")
        {
            audioSources[4].clip = sensoInner;
            audioSources[4].Play();
        }
    }

    public void StopGampeplayBG()
    {
        audioSources[1].Stop();
    }

    public void StopMenuBG()
    {
        audioSources[0].Stop();
    }

    public void StopSeatBeltSFX()
    {
        audioSources[3].Stop();
    }

    public void StopSensorSFX()
    {
        if (audioSources[4].isPlaying)
        {
            audioSources[4].Stop();
        }
    }

    //---- other methods---------//
    public void MuteAudio()
    {
        for (int i = 0; i < audioSources.Length; i++)
            audioSources[i].mute = !audioSources[i].mute;
        // Since every source toggles together, source 0's mute state decides which icon is shown;
        // UIManager.Instance must exist.
        if (audioSources[0].mute)
        {
            UIManager.Instance.SoundOff();
        }
        else
            UIManager.Instance.SoundOn();
    }

    IEnumerator VolumeBack()
    {
        // Example: for a 5-second start clip, the music returns to 0.7 after 3 seconds and to full
        // volume 0.3 seconds later.
        yield return new WaitForSeconds(rcc.engineStartClip.length - 2);
        audioSources[0].volume = 0.7f;
        yield return new WaitForSeconds(0.3f);
        audioSources[0].volume = 1;
    }

}
