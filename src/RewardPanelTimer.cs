/*
 * Pauses the game while this panel is shown; after disableInSeconds of real time it hides the
 * panel and calls GameOver.
 */
using UnityEngine;

public class RewardPanelTimer : MonoBehaviour
{
    public float disableInSeconds = 15f;

    private void OnEnable()
    {
        Time.timeScale = 0;
    }

    private void OnDisable()
    {
        Time.timeScale = 1;
    }

    private void Update()
    {
        // Unscaled time is needed because timeScale is 0 while the panel is enabled.
        disableInSeconds -= Time.unscaledDeltaTime;

        if (disableInSeconds <= 0)
        {
            gameObject.SetActive(false);
            VehicleCollision.Instance.GameOver();
        }
    }
}
