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
