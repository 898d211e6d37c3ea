/*
 * Is one of two triggers under a ParkingSpot parent. It sets colEnter1 or colEnter2 on that
 * parent, chosen by isThisFirstCollider, while an object tagged VehicleCollider overlaps it, and
 * clears the flag when that object leaves.
 */
using UnityEngine;

public class ParkingCollider : MonoBehaviour
{

    ParkingSpot parkingSpot;
    public bool isThisFirstCollider;

	// Use this for initialization
	void Start ()
    {
        // The parent object must carry a ParkingSpot component.
        parkingSpot = transform.parent.gameObject.GetComponent<ParkingSpot>();

    }

    /// <summary>
    /// Runs on every physics step while the objects overlap, so the flag is set again even if
    /// something else clears it.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if(col.tag == "VehicleCollider")
        {
            if(isThisFirstCollider)
            {
                parkingSpot.colEnter1 = true;
            }
            else
            {
                parkingSpot.colEnter2 = true;
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.tag =="VehicleCollider")
        {
            if(isThisFirstCollider)
            {
                parkingSpot.colEnter1 = false;
            }
            else
            {
                parkingSpot.colEnter2 = false;
            }
        }
    }


}
