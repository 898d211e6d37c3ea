using UnityEngine;

public class GuideArrow : MonoBehaviour
{
    public static GuideArrow Instance;

    // The parking spot to guide the vehicle to, set by ParkingScript.
    [HideInInspector]
    public Transform Target;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Update()
    {
        if (Target)
        {
            transform.LookAt(Target);
        }
    }

    public void DisableArrow()
    {
        gameObject.SetActive(false);
    }
}
