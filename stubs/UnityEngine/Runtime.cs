// Stand-in for the Unity engine's runtime services (UnityEngine), which can't be had here: input,
// the application, saved preferences, time and the screen. The player loop sets what the engine
// would; what the host does (opening a URL, quitting) is handed to it through PlayerLoop.Report.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { Escape }

    // Position in pixels from the bottom-left of the screen, as Unity gives it.
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;

        public Touch(int fingerId, Vector2 position, TouchPhase phase)
        {
            this.fingerId = fingerId;
            this.position = position;
            this.phase = phase;
        }
    }

    public static class Input
    {
        public static Touch[] touches { get; internal set; } = new Touch[0];
        internal static bool escape;

        public static bool GetKey(KeyCode key) => key == KeyCode.Escape && escape;
    }

    public static class Application
    {
        public static string loadedLevelName => PlayerLoop.sceneName;

        // The scene is replaced after the current frame.
        public static void LoadLevel(int index) => PlayerLoop.pending = index;
        public static void LoadLevel(string name) => PlayerLoop.pending = PlayerLoop.sceneIndex[name];

        public static void OpenURL(string url) => PlayerLoop.Report("open " + url);
        public static void Quit() => PlayerLoop.quitting = true;
    }

    // Kept in a file, so that progress survives a restart: PLAYERPREFS_FILE names it, and it is
    // PlayerPrefs.txt in the working folder when unset. One "key<TAB>value" a line.
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values;

        internal static void Load()
        {
            file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
            values = File.Exists(file)
                ? File.ReadAllLines(file).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
                : new Dictionary<string, string>();
        }

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) =>
            values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;

        public static string GetString(string key) => values.TryGetValue(key, out string value) ? value : "";

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString();
            File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }
}
