/*
 * Destroys its own game object m_TimeOut seconds after Awake, and can detach the children first.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectDestructor : MonoBehaviour
    {
        [SerializeField] private bool m_DetachChildren;
        [SerializeField] private float m_TimeOut = 1.0f;


        private void Awake()
        {
            // Invoke finds DestroyNow by name and waits in scaled time.
            Invoke("DestroyNow", m_TimeOut);
        }


        private void DestroyNow()
        {
            if (m_DetachChildren)
            {
                // Detached children become root objects and are not destroyed with this object.
                transform.DetachChildren();
            }
            DestroyObject(gameObject);
        }
    }
}
