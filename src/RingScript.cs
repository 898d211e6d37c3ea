/*
 * When the vehicle collider enters a ring, it plays a sound, counts the ring and pays the parent
 * spawner's reward. It then asks the spawner for the next ring and destroys itself 0.3 seconds
 * later.
 */
using UnityEngine;

public class RingScript : MonoBehaviour
{
    RingSpawner spawner;

    private void OnEnable()
    {
        spawner = transform.parent.GetComponent<RingSpawner>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "VehicleCollider")
        {
            if (SoundManager.Instance && PlayerData.Instance)
            {
                SoundManager.Instance.PlayClip("ring");
                PlayerData.Instance.rings++;

                PlayerData.Instance.Dollars += spawner.reward;
            }
            // The next ring still spawns when the sound manager or player data is missing; only
            // the sound and reward are skipped.
            spawner.SpawnNext();

            Destroy(gameObject, 0.3f);
        }
    }
}
