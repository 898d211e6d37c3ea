// Stand-in for the Unity engine, which is not rebuilt: time, input, logging, settings, sound, animation and
// physics types, as far as the game's scripts call them. Physics is not simulated: the host sends its messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1;
        /// <summary>Scaled seconds since the world began.</summary>
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        readonly string sceneName;
        internal AsyncOperation(string sceneName) { this.sceneName = sceneName; }
        public float progress { get; private set; }
        public bool isDone { get; private set; }
        public bool allowSceneActivation = true;

        /// <summary>Progress rises over the frames up to 0.9, where it waits for activation.</summary>
        internal void Advance()
        {
            if (progress < 0.9f) progress = Math.Min(0.9f, progress + 0.3f);
            else if (allowSceneActivation)
            {
                SceneManagement.SceneManager.LoadScene(sceneName);
                progress = 1;
                isDone = true;
            }
        }
    }

    public static class Input
    {
        internal static int tapFrame = -1;
        public static bool GetMouseButtonDown(int button) { return button == 0 && tapFrame == Time.frameCount; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static string GetString(string key) { return values.TryGetValue(key, out string v) ? v : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public static class QualitySettings
    {
        internal static int level;
        public static void SetQualityLevel(int index) { level = index; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool v) && v; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>For the host: the clip last played as a one-shot.</summary>
        public AudioClip lastOneShot { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Sprite : Object { }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string current = "";
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        public static Scene GetSceneAt(int index) { return new Scene { name = current }; }

        /// <summary>Unloads every object not kept by DontDestroyOnLoad; the host then fills the named scene.</summary>
        public static void LoadScene(string sceneName)
        {
            loading.Clear();
            foreach (GameObject root in World.roots.ToArray()) if (!root.keep) World.Destroy(root);
            current = sceneName;
            if (Host.SceneLoaded != null) Host.SceneLoaded(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation(sceneName);
            loading.Add(op);
            return op;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Slider : Component { public float value; }
    public class Image : Component { public Sprite sprite; }
}

// Named in using lines only. A namespace crosses to another assembly only with a type in it.
namespace UnityEngine.Audio { internal class Namespace { } }
namespace UnityEngine.Networking { internal class Namespace { } }
namespace UnityStandardAssets.CrossPlatformInput { internal class Namespace { } }
