/*
 * Keeps the player's money and vehicle choice in a singleton that survives scene loads. Dollars,
 * Index and SelectedIndex are read from and written to the level profile on every access, so their
 * private fields only mirror the last stored value. Index is the vehicle being browsed
 * (CurrentVehicle, with its CarData cached in currentCarData), and SelectedIndex is the one chosen
 * for play (SelectedVehicle). NextVehicle and PreviousVehicle move the first, and SelectVehicle
 * copies it into the second. The stat, price and purchase getters all read currentCarData, so
 * Start or a browse call must have run first.
 */
using UnityEngine;


public class PlayerData : MonoBehaviour
{
    public static PlayerData Instance;

    private int dollars;

    public int Dollars
    {
        get
        {
            dollars = MadLevelManager.MadLevelProfile.GetProfileInteger("Currency");
            return dollars;
        }
        // Writing also refreshes the on-screen balance when a UIManager exists, so reward code
        // only needs to add to Dollars.
        set
        {
            dollars = value;
            MadLevelManager.MadLevelProfile.SetProfileInteger("Currency", dollars);
            if (UIManager.Instance != null)
            {
                UIManager.Instance.SetCurrencyText();
            }
        }
    }
    [HideInInspector]
    public int rings;
    public GameObject challengeLevel;
    public GameObject[] vehicles;
    public GameObject[] simpleLevels;
    public GameObject[] timeBasedLevels;

    private int index;
    public int Index
    {
        get
        {
            index = MadLevelManager.MadLevelProfile.GetProfileInteger("index");
            return index;
        }
        set
        {
            index = value;
            MadLevelManager.MadLevelProfile.SetProfileInteger("index", index);
        }
    }
    private int selectedIndex;
    public int SelectedIndex
    {
        get
        {
            selectedIndex = MadLevelManager.MadLevelProfile.GetProfileInteger("selectedIndex");
            return selectedIndex;
        }
        set
        {
            selectedIndex = value;
            MadLevelManager.MadLevelProfile.SetProfileInteger("selectedIndex", selectedIndex);
        }
    }
    private GameObject selectedVehicle;
    public GameObject SelectedVehicle
    {
        get { return selectedVehicle; }
        set { selectedVehicle = value; }
    }

    private GameObject currentVehicle;
    public GameObject CurrentVehicle
    {
        get
        {
            // The getter re-indexes vehicles by the stored Index, so a vehicle assigned through
            // the setter is replaced on the next read.
            currentVehicle = vehicles[Index];

            return currentVehicle;
        }
        set
        {
            currentVehicle = value;
        }
    }
    private GameObject selectedVehicleModel;
    public GameObject SelectedVehicleModel
    {
        get { return selectedVehicleModel; }
        set { selectedVehicleModel = value; }
    }
    private CarData currentCarData ;

    

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != Instance)
        {
            Destroy(gameObject);
        }
        Debug.Log("Played First Time: " + MadLevelManager.MadLevelProfile.GetProfileBoolean("GamePlayedFirstTime"));
        // On the first launch for a profile, this zeroes the balance and sets the car0IsPurchsed
        // flag. It also sets the GamePlayedFirstTime flag, so the block does not run again.
        if (!MadLevelManager.MadLevelProfile.GetProfileBoolean("GamePlayedFirstTime"))
        {
            MadLevelManager.MadLevelProfile.SetProfileInteger("Currency", 0);
            Dollars = MadLevelManager.MadLevelProfile.GetProfileInteger("Currency");

            MadLevelManager.MadLevelProfile.SetProfileBoolean("car0IsPurchsed", true);
            MadLevelManager.MadLevelProfile.SetProfileBoolean("GamePlayedFirstTime", true);
            PlayerPrefs.SetString("QualitySettings", "Medium");
        }
        // The quality level is set to 5 on every Awake, independent of the stored QualitySettings
        // string.
        QualitySettings.SetQualityLevel(5);
    }

    private void Start()
    {
        

        rings = 0;
        // The browsed model and current vehicle start at the stored Index and the selected vehicle
        // at SelectedIndex, so both stored values must lie within vehicles.
        selectedVehicleModel = vehicles[Index];
        currentVehicle = vehicles[Index];
        selectedVehicle = vehicles[SelectedIndex];

        currentCarData = currentVehicle.GetComponent<CarData>();
    }

    public void NextVehicle()
    {
        // Browsing stops at the ends instead of wrapping: with 4 vehicles, Index 3 stays 3 on
        // NextVehicle, and Index 0 stays 0 on PreviousVehicle.
        if (Index < vehicles.Length - 1)
        {
            Index++;
            // The field index already holds the value the Index setter just stored, so reading it
            // avoids another profile lookup.
            selectedVehicleModel = vehicles[index];
            currentVehicle = vehicles[index];
            currentCarData = currentVehicle.GetComponent<CarData>();
        }
    }

    public void PreviousVehicle()
    {
        if (Index > 0)
        {
            Index--;
            selectedVehicleModel = vehicles[index];
            currentVehicle = vehicles[index];
            currentCarData = currentVehicle.GetComponent<CarData>();
        }
    }

    public void SelectVehicle()
    {
        selectedVehicle = currentVehicle;
        // This reads the field index, which mirrors the last Index read or write.
        SelectedIndex = index;
    }

    public bool isVehiclePurchased()
    {
        return currentCarData.IsPurchased;
    }

    public float GetSpeedValue()
    {
        return currentCarData.speed;
    }
    public float GetBrakeValue()
    {
        return currentCarData.brake;
    }

    public float GetAccelerationValue()
    {
        return currentCarData.acceleration;
    }

    public string GetSensorValue()
    {
        if (currentCarData.ProximitySensor == true)
            return "Proximity Sensor: Yes";
        else
            return "Proximity Sensor: No";
    }

    public int GetVehiclePrice()
    {
        return currentCarData.VehiclePrice;
    }

    /// <summary>
    /// This compares object references, so it is true only when both fields point to the same
    /// prefab from vehicles.
    /// </summary>
    public bool IsCurrentVehicleSelected()
    {
        if (currentVehicle == selectedVehicle)
            return true;
        else
            return false;
    }

    public void BuyCurrentVehicle()
    {
        currentCarData.PurchaseVehicle();
    }
}
