using UnityEngine;

public class Ambience : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        // The clip is looked up by this name, which must match one known to SoundManager.
        SoundManager.Instance.PlayClip("gameplaybg");
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
