/*
 * Toggles between this camera object and the seat camera of the car tagged Player, which it finds
 * at Start. Each call to ChangeCamera switches which of the two is active.
 */
using UnityEngine;

public class SeatCamera : MonoBehaviour
{

    bool isSeatCameraEnabled;
    GameObject seatCamera;
    // Use this for initialization
    void Start()
    {
        // ChangeCamera needs this to have run first, since seatCamera stays null before Start.
        seatCamera = GameObject.FindGameObjectWithTag("Player").GetComponent<CarData>().SeatCam;
    }

    public void ChangeCamera()
    {
        if (!isSeatCameraEnabled)
        {
            seatCamera.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            seatCamera.SetActive(false);
        }
        // The flag flips on every call, so successive calls alternate between the two views.
        isSeatCameraEnabled = !isSeatCameraEnabled;
    }
}
