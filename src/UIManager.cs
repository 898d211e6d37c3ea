/*
 * Holds the scene's UI references, grouped into the serializable UIPanels, UIButtons and
 * StatsSliders classes so they appear as nested Inspector sections. Other scripts call its small
 * methods to update texts, show panels and swap button states.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class UIPanels
{
    public GameObject mainmenu, garage, modeSelect, gift, settings, exit, vehiclePriceTag, gameWin, gameLose, rewardVideo, challengeInstruction;

    public Text VehiclePriceText;
    public Text dollarsText, chancesText, RewardText, LosingRewardText, TimeText;
    public Text SensorText;
}

[System.Serializable]
public class UIButtons
{
    public GameObject SelectVehicleButton, BuyButton;
    public GameObject EngineStartButton, SeatBeltButton, ParkButton;

    public GameObject soundButton , skipLevel;
    public Sprite soundOff, soundOn;

}

[System.Serializable]
public class StatsSliders
{
    public Slider speed, brake, accelerometer;
}

/// <summary>
/// The UI of a scene, on the object tagged "UIManager": texts, panels and buttons that the game's scripts update.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    public UIPanels uiPanels;
    public UIButtons uiButtons;

    private void Awake()
    {
        // The first instance to wake is registered as Instance; later instances stay alive but are
        // not registered.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void SetTimeText(string time)
    {
        uiPanels.TimeText.text = time;
    }

    public void SetChancesText(int hit, int chances)
    {
        // For example, hit 2 and chances 5 are shown as "2/5".
        uiPanels.chancesText.text = hit + "/" + chances;
    }

    public void SetCurrencyText()
    {
        // Dollars is re-read from the stored profile, so the text shows the saved balance.
        uiPanels.dollarsText.text = PlayerData.Instance.Dollars.ToString();
    }

    public void ShowGameLosePanel()
    {
        uiPanels.gameLose.SetActive(true);
    }

    public void ShowRewardVideoPanel()
    {
        uiPanels.rewardVideo.SetActive(true);
    }

    public void SoundOff()
    {
        uiButtons.soundButton.GetComponent<Image>().sprite = uiButtons.soundOff;
    }

    public void SoundOn()
    {
        uiButtons.soundButton.GetComponent<Image>().sprite = uiButtons.soundOn;
    }

    public void SwitchParkingButton()
    {
        // This toggles rather than sets, so each call flips the park button's visibility.
        uiButtons.ParkButton.SetActive(!uiButtons.ParkButton.activeSelf);
    }
}
