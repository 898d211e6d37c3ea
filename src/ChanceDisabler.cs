using UnityEngine;
using MadLevelManager;

public class ChanceDisabler : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Hides this object in ChallengeMode only.
        if (MadLevelManager.MadLevel.currentGroupName == "ChallengeMode")
        {
            this.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
