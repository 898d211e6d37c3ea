// Stand-in for the car controller of a vehicle physics package, which is not rebuilt: the fields that the game's
// scripts read and write. The host sets the speed.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
    public bool canControl = true;
    public float engineTorque;
    public float maxspeed;
    public AudioClip engineStartClip;
}
