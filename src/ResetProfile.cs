/*
 * Optionally wipes the level profile on Awake, then on Start always sets the balance to 500000.
 */
using UnityEngine;

public class ResetProfile : MonoBehaviour
{
    public bool reset;

    private void Awake()
    {
        if (reset)
        {
            MadLevelManager.MadLevelProfile.Reset();
        }
    }

    private void Start()
    {
        PlayerData.Instance.Dollars = 500000;
    }
}
