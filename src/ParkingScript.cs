/*
 * Moves the player through a chain of parking spots: the spot at index TimeParked is the active
 * target, and the guide arrow points at it. Assigning TimeParked hides the spot just reached. It
 * then either shows the next spot or, after the last one, ends the run: it freezes the car, hides
 * the arrow, toggles the park button and pays CompletionRewardDollars.
 */
using UnityEngine;

public class ParkingScript : MonoBehaviour
{

    [SerializeField]
    GameObject[] parkingSpots;

    public int CompletionRewardDollars;

    private UIManager uiManager;

    public static ParkingScript Instance;

    private int timeParked;

    public int LosingReward = 500;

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
    }

    public int TimeParked
    {
        get { return timeParked; }
        // Every assignment runs Parked, so the value must be 1 or more and must count the spots
        // completed so far.
        set
        {
            timeParked = value;
            Parked();
        }
    }

    private void Start()
    {
        SetArrowTarget();
        uiManager = GameObject.FindGameObjectWithTag("UIManager").GetComponent<UIManager>();
    }

    /// <summary>
    /// Example with 3 spots: TimeParked = 1 hides spot 0, shows spot 1 and retargets the arrow,
    /// while TimeParked = 3 hides spot 2 and takes the completion branch.
    /// </summary>
    void Parked()
    {
        if (timeParked >= parkingSpots.Length)
        {
            
            PlayerVehicleSpawner.Instance.PlayerVehicle.GetComponent<RCC_CarControllerV3>().canControl = false;
            parkingSpots[timeParked - 1].SetActive(false) ;
            GuideArrow.Instance.DisableArrow();
            uiManager.SwitchParkingButton();
            PlayerData.Instance.Dollars += Instance.CompletionRewardDollars;
            return;
        }

        parkingSpots[timeParked - 1].SetActive(false);
        parkingSpots[timeParked].SetActive(true);
        SetArrowTarget();
    }

    /// <summary>
    /// timeParked must be a valid spot index here; Start calls this with 0 to aim the arrow at the
    /// first spot.
    /// </summary>
    public void SetArrowTarget()
    {
        GuideArrow.Instance.Target = parkingSpots[timeParked].transform;
    }

    
}
