/*
 * Counts the car's crashes into objects tagged Enemy and ends the run once the count reaches the
 * allowed chances. OnCollisionEnter filters each hit, a coroutine keeps counted hits at least one
 * second apart, and VehicleCrashed updates the counter and, at the limit, offers a reward video or
 * shows an interstitial and the lose panel.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Networking;

public class VehicleCollision : MonoBehaviour
{

    public static VehicleCollision Instance;

    public int hit = 0;

    private int chances = 3;

    public int Chances
    {
        get
        {
            return chances;
        }

        // Setting this refreshes the counter, so it needs uiManager, which Start assigns.
        set
        {
            chances = value;
            uiManager.SetChancesText(hit, chances);
        }
    }


    UIManager uiManager;

    RCC_CarControllerV3 rcc;

    /// <summary>
    /// False during the one-second cooldown after a counted hit; Wait sets it back.
    /// </summary>
    bool waited = true;

    void Awake()
    {
        if (Instance == null)
        {            //if not, set instance to this
            Instance = this;
        }
        else if (Instance != this)//see if this is the one.
        {
        }
    }

    // Use this for initialization
    void Start()
    {
        rcc = GetComponent<RCC_CarControllerV3>();
        uiManager = GameObject.FindGameObjectWithTag("UIManager").GetComponent<UIManager>();
        uiManager.SetChancesText(hit, Chances);
    }

    void OnCollisionEnter(Collision col)
    {
        // Example: a hit at speed 3 outside the ChallengeMode group counts, and another hit within
        // one second is ignored.
        if (col.gameObject.tag == "Enemy" && waited && MadLevelManager.MadLevel.currentGroupName != "ChallengeMode" && rcc.speed>2.5f)
        {
            SoundManager.Instance.PlayClip("crash");
            VehicleCrashed();
            waited = false;
            // Coroutines cannot start on an inactive object; then waited stays false and no later
            // hits count.
            if (gameObject.activeSelf)
            {
                StartCoroutine(Wait());
            }
        }
    }


    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        waited = true;
    }

    public void VehicleCrashed()
    {
        hit++;
        uiManager.SetChancesText(hit, Chances);
        // With three chances, the third counted hit reaches this branch.
        if (hit >= Chances)
        {
            SoundManager.Instance.StopSensorSFX();

            if (AdManager.Instance.isRewardAdAvailable())
            {
                UIManager.Instance.ShowRewardVideoPanel();
            }
            else
            {
                AdManager.Instance.ShowInterstitialVideo();

                GameOver();
            }
        }

        uiManager.SetChancesText(hit, Chances);
    }

    public void GameOver()
    {
        uiManager.ShowGameLosePanel();
    }
}
