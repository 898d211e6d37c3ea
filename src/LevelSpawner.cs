/*
 * On Awake, spawns the prefab for the current level as a child at this transform, picked by the
 * MadLevel group name. In StandardMode, arguments "3" selects simpleLevels[3]. TimeMode uses
 * timeBasedLevels, ChallengeMode always uses challengeLevel, and any other group spawns nothing.
 */
using UnityEngine;
using MadLevelManager;

public class LevelSpawner : MonoBehaviour
{

    private void Awake()
    {
        if (MadLevelManager.MadLevel.currentGroupName == "StandardMode")
        {
            // int.Parse throws if the level arguments are not an integer.
            Instantiate(PlayerData.Instance.simpleLevels[int.Parse(MadLevel.arguments)],transform.position,transform.rotation,transform);

        }
        else if(MadLevelManager.MadLevel.currentGroupName =="TimeMode")
        {
            Instantiate(PlayerData.Instance.timeBasedLevels[int.Parse(MadLevel.arguments)], transform.position, transform.rotation, transform);
        }
        else if(MadLevelManager.MadLevel.currentGroupName =="ChallengeMode")
        {
            Instantiate(PlayerData.Instance.challengeLevel, transform.position, transform.rotation, transform);
        }
    }
    void Update()
    {
    }

}
