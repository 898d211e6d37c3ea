/*
 * Shows this UI element only in the TimeMode and ChallengeMode level groups and hides it
 * otherwise; in ChallengeMode it also shifts the element 100 units left.
 */
using UnityEngine;



public class TimeDisabler : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (MadLevelManager.MadLevel.currentGroupName == "TimeMode" || MadLevelManager.MadLevel.currentGroupName == "ChallengeMode")
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }

        if (MadLevelManager.MadLevel.currentGroupName == "ChallengeMode")
        {
            // Vector3 is a struct, so the position is copied, its x is changed and the copy is
            // written back to move the RectTransform.
            Vector3 updatedPosition = GetComponent<RectTransform>().position;
            updatedPosition.x = updatedPosition.x - 100;
            GetComponent<RectTransform>().position = updatedPosition;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

}
