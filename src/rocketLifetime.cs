/*
 * Destroys its object once accumulated frame time passes 0.75 seconds.
 */
using UnityEngine;

public class rocketLifetime : MonoBehaviour
{
    float lifeTime;

    void Update()
    {
        lifeTime += Time.deltaTime;
        if (lifeTime > .75f)
        {
            DestroyObject(gameObject);
        }
    }
}
