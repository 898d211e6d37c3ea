using UnityEngine;

public class ShowAd : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Shows an interstitial ad once when this object starts.
        AdManager.Instance.ShowInterstitialStatic();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
