using UnityEngine;

public class Timer : MonoBehaviour
{
    private UIManager uiManager;
    [HideInInspector]
    public bool firstTime = true;

    /// <summary>
    /// Increase the value in the editor on the basis of the game requirements 
    /// </summary>
    public float time = 50;

    // Use this for initialization
    void Start()
    {
        uiManager = GameObject.FindGameObjectWithTag("UIManager").GetComponent<UIManager>();

        // Challenge time grows with progress: 60 seconds, or 90, 120 or 150 once time levels 5, 10
        // or 15 are done; the highest wins.
        if (MadLevelManager.MadLevel.currentGroupName == "ChallengeMode")
        {
            time = 60;

            if (MadLevelManager.MadLevelProfile.IsCompleted("TimeLevel5"))
                time = 90;
            if (MadLevelManager.MadLevelProfile.IsCompleted("TimeLevel10"))
                time = 120;
            if (MadLevelManager.MadLevelProfile.IsCompleted("TimeLevel15"))
                time = 150;
        }
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;

        // Shown as minutes:seconds without zero padding, so 65.4 becomes "1:5".
        uiManager.SetTimeText((int)time / 60 + ":" + (int)time % 60);

        if (time <= 0)
        {
            // Time is clamped at 0, so the lose panel is requested again every frame after it runs
            // out.
            time = 0;
            uiManager.ShowGameLosePanel();
        }
    }
}
