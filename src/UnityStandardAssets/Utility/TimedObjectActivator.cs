/*
 * Schedules actions on target objects, each after its own delay, counted from this component's
 * Awake. Activate, Deactivate and ReloadLevel run as coroutines on this component. Destroy uses
 * Object.Destroy with a delay instead.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectActivator : MonoBehaviour
    {
        public enum Action
        {
            Activate,
            Deactivate,
            Destroy,
            ReloadLevel,
            Call
        }

        public Entries entries = new Entries();

        private void Awake()
        {
            // entries.entries must be assigned; all actions are scheduled at once, and each delay
            // is measured from this moment.
            foreach (var entry in entries.entries)
            {
                switch (entry.action)
                {
                    case Action.Activate:
                        StartCoroutine(Activate(entry));
                        break;

                    case Action.Deactivate:
                        StartCoroutine(Deactivate(entry));
                        break;

                    case Action.Destroy:
                        // A delayed Destroy does not depend on this component staying active,
                        // unlike the coroutine actions.
                        Destroy(entry.target, entry.delay);
                        break;

                    case Action.ReloadLevel:
                        StartCoroutine(ReloadLevel(entry));
                        break;
                }
            }
        }


        private IEnumerator Activate(Entry entry)
        {
            // WaitForSeconds uses scaled time, so a timeScale of 0 holds the action back.
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(true);
        }


        private IEnumerator Deactivate(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(false);
        }


        private IEnumerator ReloadLevel(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            // Reloads, by name, the first scene in the list of loaded scenes.
            SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
        }


        /// <summary>
        /// One scheduled action, editable in the inspector.
        /// </summary>
        [System.Serializable]
        public class Entry
        {
            public GameObject target; // the game object to target
            public Action action; // the action to perform
            public float delay; // the delay before performing the action
        }


        /// <summary>
        /// Wraps the array so the inspector can show it as a single field.
        /// </summary>
        [System.Serializable]
        public class Entries
        {
            public Entry[] entries; // the entries for game objects to activate
        }
    }
}
