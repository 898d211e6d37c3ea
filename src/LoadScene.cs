/*
 * Loads a scene with a progress bar. After one second it starts an asynchronous load with
 * activation held back, and the bar follows the progress. Once loading reaches the ready
 * threshold, extension mode hands control to MadLevel.Continue. Otherwise the screen shows "TAP TO
 * CONTINUE" and activates the scene on a tap.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loadscene : MonoBehaviour
{
    AsyncOperation sceneAO;

    [SerializeField]
    private bool ExtensionLoading;
    [SerializeField]
    private string sceneNameToLoad;
    [SerializeField]
    private Slider loadingProgbar;
    [SerializeField]
    private Text loadingText;
    /// <summary>
    /// Unity's async load stops reporting progress at 0.9 while allowSceneActivation is false, so
    /// this value means loaded but not yet activated.
    /// </summary>
    private const float LOAD_READY_PERCENTAGE = 0.9f;

    private void Start()
    {
        if (ExtensionLoading)
        {
            SoundManager.Instance.StopMenuBG();
        }
        ChangeScene(sceneNameToLoad);
    }

    public void ChangeScene(string sceneName)
    {
        loadingText.text = "LOADING...";

        StartCoroutine(LoadingSceneRealProgress(sceneName));
    }

    IEnumerator LoadingSceneRealProgress(string sceneName)
    {
        yield return new WaitForSeconds(1.0f);
        sceneAO = SceneManager.LoadSceneAsync(sceneName);
        // Holding activation back keeps the loading screen up until the player taps or MadLevel
        // continues.
        sceneAO.allowSceneActivation = false;

        while (sceneAO.isDone == false)
        {
            loadingProgbar.value = sceneAO.progress;
            if (sceneAO.progress >= LOAD_READY_PERCENTAGE)
            {
                loadingProgbar.value = 1.0f;
                if (ExtensionLoading)
                {
                    // If CanContinue is false, the loop keeps polling each frame.
                    if (MadLevelManager.MadLevel.CanContinue())
                    {
                        // In extension mode MadLevel continues to its own next level instead of
                        // activating sceneAO, once: sceneAO is never done, so the loop ends here.
                        MadLevelManager.MadLevel.Continue();
                        yield break;
                    }
                }
                else
                {
                    loadingText.text = "TAP TO CONTINUE";
                    // The loop resumes every frame through yield return null, so a tap in any
                    // frame after loading is caught.
                    if (Input.GetMouseButtonDown(0))
                    {
                        SoundManager.Instance.PlayClip("bgmusic");
                        sceneAO.allowSceneActivation = true;
                    }
                }
            }
            yield return null;
        }
    }
}
