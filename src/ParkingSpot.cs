using UnityEngine;

public class ParkingSpot : MonoBehaviour
{
    // Set by the two ParkingCollider triggers under this spot.
    [HideInInspector]
    public bool colEnter1, colEnter2;

    bool parked;

    void Update()
    {
        // Once both triggers hold the vehicle, the spot counts as parked, once.
        if (colEnter1 && colEnter2 && !parked)
        {
            parked = true;
            ParkingScript.Instance.TimeParked++;
        }
    }
}
