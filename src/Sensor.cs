/*
 * Disables itself when the car tagged Player has no ProximitySensor, and otherwise plays or stops
 * sensor clips as Enemy-tagged colliders enter and leave.
 */
using UnityEngine;

public class Sensor : MonoBehaviour
{
    private CarData carData;
    // Use this for initialization
    void Start()
    {
        carData = GameObject.FindGameObjectWithTag("Player").GetComponent<CarData>();
        if (!carData.ProximitySensor)
            gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Enemy")
        {
            // The parent's name picks the clip. Under "outerSensor", entering plays "sensorInner"
            // and leaving plays "sensorOuter". Under any other parent, entering plays
            // "sensorOuter" and leaving stops the sensor sound.
            if (transform.parent.name == "outerSensor")
            {
                SoundManager.Instance.PlayClip("sensorInner");
            }
            else
            {
                SoundManager.Instance.PlayClip("sensorOuter");
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "Enemy")
        {
            if (transform.parent.name == "outerSensor")
            {
                SoundManager.Instance.PlayClip("sensorOuter");
            }
            else
            {
                SoundManager.Instance.StopSensorSFX();
            }
        }
    }
}
