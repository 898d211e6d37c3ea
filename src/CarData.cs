/*
 * Holds a car's tuning values (0 to 1), its seat camera and its price. Purchase state is stored in
 * MadLevelProfile, and PurchaseVehicle pays for the car out of PlayerData.Instance.Dollars.
 */
using UnityEngine;
using MadLevelManager;

public class CarData : MonoBehaviour
{

    [SerializeField]
    private GameObject seatCam;
    public GameObject SeatCam { get { return seatCam; } }

    [Range(0f, 1f)]
    public float speed;
    [Range(0f, 1f)]
    public float brake;
    [Range(0f, 1f)]
    public float acceleration;

    public bool ProximitySensor;

    [SerializeField]
    private int vehiclePrice;
    public int VehiclePrice { get { return vehiclePrice; } }

    [SerializeField]
    private bool isPurchased;
    public bool IsPurchased
    {
        get {
            // Every read reloads the value from the profile and overwrites the serialized field.
            // The key uses PlayerData.Instance.Index, so index 2 gives "car2IsPurchsed".
            isPurchased = MadLevelManager.MadLevelProfile.GetProfileBoolean("car" + PlayerData.Instance.Index + "IsPurchsed");
            return isPurchased; }
        set
        {
            isPurchased = value;
            MadLevelManager.MadLevelProfile.SetProfileBoolean("car" + PlayerData.Instance.Index + "IsPurchsed", isPurchased);
        }
    }

    public void PurchaseVehicle()
    {
        // Having exactly the price is enough. For example, 500 dollars and a price of 300 leaves
        // 200 and marks the car bought, while a price of 600 only logs an error.
        if (PlayerData.Instance.Dollars >= vehiclePrice)
        {
            PlayerData.Instance.Dollars -= vehiclePrice;
            IsPurchased = true;
            Debug.Log("Car Purchased");
        }
        else
        {
            Debug.LogError("Not Enough money");
        }
    }
}
