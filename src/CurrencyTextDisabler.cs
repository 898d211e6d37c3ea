using UnityEngine;
using MadLevelManager;

public class CurrencyTextDisabler : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        // The opposite of ChanceDisabler: this object is shown only in ChallengeMode.
        if (MadLevelManager.MadLevel.currentGroupName == "ChallengeMode")
        {
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}
}
