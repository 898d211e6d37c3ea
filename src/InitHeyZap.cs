using UnityEngine;

public class InitHeyZap : MonoBehaviour {
	// Use this for initialization
	void Awake () {
        // Called in Awake, so the SDK starts before any Start in the same scene, including
        // AdManager fetching ads.
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
    }
}
