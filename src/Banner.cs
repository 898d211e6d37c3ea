/*
 * Links the banner to this object: enabling it shows a banner at the bottom through AdManager, and
 * disabling it destroys the banner. AdManager.Instance must already be set.
 */
using UnityEngine;

public class Banner : MonoBehaviour
{
    private void OnEnable()
    {
        AdManager.Instance.ShowBanner();
    }
    private void OnDisable()
    {
        AdManager.Instance.DestroyBanner();
    }
}
