// Replacement for the MadLevelManager level manager package: the player's profile, kept in PlayerPrefs, and the
// level list that the game ships in Levels.txt (one level a line: name, group, arguments, then its scenes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MadLevelManager
{
    public static class MadLevelProfile
    {
        const string PrefsKey = "MadLevelProfile";

        static Dictionary<string, string> Load()
        {
            return PlayerPrefs.GetString(PrefsKey).Split('\n', StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
        }

        static string Get(string key)
        {
            return Load().TryGetValue(key, out string value) ? value : "";
        }

        static void Set(string key, string value)
        {
            Dictionary<string, string> profile = Load();
            profile[key] = value;
            PlayerPrefs.SetString(PrefsKey, string.Join("\n", profile.Select(pair => pair.Key + "=" + pair.Value)));
        }

        public static int GetProfileInteger(string key)
        {
            int.TryParse(Get("int:" + key), out int value);
            return value;
        }

        public static void SetProfileInteger(string key, int value) { Set("int:" + key, value.ToString()); }
        public static bool GetProfileBoolean(string key) { return Get("bool:" + key) == bool.TrueString; }
        public static void SetProfileBoolean(string key, bool value) { Set("bool:" + key, value.ToString()); }
        public static void SetCompleted(string levelName, bool completed) { Set("completed:" + levelName, completed.ToString()); }
        public static bool IsCompleted(string levelName) { return Get("completed:" + levelName) == bool.TrueString; }
        public static void Reset() { PlayerPrefs.SetString(PrefsKey, ""); }
    }

    public static class MadLevel
    {
        public enum Type { Level }

        public static string currentLevelName { get; private set; }
        public static string currentGroupName { get; private set; }
        public static string arguments { get; private set; }
        static string[] scenes = new string[0];
        static int sceneIndex;
        static string[][] levels;

        /// <summary>The level list, read once.</summary>
        static string[][] Levels()
        {
            return levels ?? (levels = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Levels.txt"))
                .Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(fields => fields.Length > 3).ToArray());
        }

        /// <summary>For the host, in the part of the level-select screen: plays a level from its first scene.</summary>
        public static void LoadLevelByName(string levelName)
        {
            string[] level = Levels().First(fields => fields[0] == levelName);
            currentLevelName = level[0];
            currentGroupName = level[1];
            arguments = level[2];
            scenes = level.Skip(3).ToArray();
            sceneIndex = 0;
            SceneManager.LoadScene(scenes[0]);
        }

        /// <summary>Loads the level after the current one in its group.</summary>
        public static void LoadNext(Type levelType)
        {
            List<string[]> group = Levels().Where(fields => fields[1] == currentGroupName).ToList();
            int next = group.FindIndex(fields => fields[0] == currentLevelName) + 1;
            if (next < group.Count) LoadLevelByName(group[next][0]);
            else Debug.LogError("No level after " + currentLevelName);
        }

        /// <summary>Whether the current level has a scene after the one being played.</summary>
        public static bool CanContinue() { return sceneIndex + 1 < scenes.Length; }

        public static void Continue() { SceneManager.LoadScene(scenes[++sceneIndex]); }

        internal static void Clear()
        {
            currentLevelName = currentGroupName = arguments = null;
            scenes = new string[0];
            sceneIndex = 0;
        }
    }
}
