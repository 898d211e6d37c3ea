/*
 * Instantiates the player's vehicle as a child of this object, at its position and rotation. In a
 * gameplay scene, Awake spawns the drivable SelectedVehicle, which PlayerVehicle exposes.
 * Elsewhere it spawns a display model with its car controller disabled. Each spawn method destroys
 * its own previous instance first, so at most one vehicle and one model exist at a time.
 */
using UnityEngine;

public class PlayerVehicleSpawner : MonoBehaviour
{
    public static PlayerVehicleSpawner Instance;

    private GameObject spawnedVehicleModel;
    private GameObject spawnedVehicle;
    public GameObject PlayerVehicle
    {
        get { return spawnedVehicle; }
    }

    [SerializeField]
    private bool isThisGameplayScene ;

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
        if (isThisGameplayScene)
            SpawnSelectedVehicle();
        else
            SpawnSelectedcVehicleModel();
    }

    public void SpawnSelectedVehicle()
    {
        if (spawnedVehicle != null)
            Destroy(spawnedVehicle);
        spawnedVehicle = Instantiate(PlayerData.Instance.SelectedVehicle, transform.position, transform.rotation, transform);
        
        // Challenge levels replace the prefab's engine torque and top speed with the fixed values
        // 1500 and 120.
        if (MadLevelManager.MadLevel.currentGroupName == "ChallengeMode")
        {
            spawnedVehicle.GetComponent<RCC_CarControllerV3>().engineTorque = 1500;
            spawnedVehicle.GetComponent<RCC_CarControllerV3>().maxspeed = 120;
        }
    }

    /// <summary>
    /// This spawns the vehicle being browsed (CurrentVehicle) instead of the selected one.
    /// </summary>
    public void SpawnCurrentVehicleModel()
    {
        if (spawnedVehicleModel != null)
            Destroy(spawnedVehicleModel);
        spawnedVehicleModel = Instantiate(PlayerData.Instance.CurrentVehicle, transform.position, transform.rotation, transform);
        spawnedVehicleModel.GetComponent<RCC_CarControllerV3>().enabled = false ;
    }

    public void SpawnSelectedcVehicleModel()
    {
        if (spawnedVehicleModel != null)
            Destroy(spawnedVehicleModel);
        spawnedVehicleModel = Instantiate(PlayerData.Instance.SelectedVehicle, transform.position, transform.rotation, transform);
        spawnedVehicleModel.GetComponent<RCC_CarControllerV3>().enabled = false;
    }
}
