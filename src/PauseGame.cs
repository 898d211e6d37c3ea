/*
 * Freezes scaled game time while this object is enabled and restores normal speed when it is
 * disabled.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour
{
    private void OnEnable()
    {
        Time.timeScale = 0;
    }

    private void OnDisable()
    {
        Time.timeScale = 1;
    }
}
