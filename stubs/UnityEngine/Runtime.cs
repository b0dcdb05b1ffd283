/*
 * Stand-in for the game engine's (UnityEngine) input, time, saved preferences, resources, random
 * numbers, log and application calls.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum TextAnchor
    {
        LowerCenter
    }

    public enum SendMessageOptions
    {
        DontRequireReceiver
    }

    public static class Input
    {
        internal static bool pressed;

        public static Vector3 mousePosition { get; internal set; }

        // True for the frame after a tap.
        public static bool GetButtonDown(string buttonName)
        {
            return buttonName == "Fire1" && pressed;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 s however much real time passes, where Unity measures each frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
    }

    // Kept in memory and, once Open names a file, loaded from it and written to it on each change.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> values = new Dictionary<string, float>();
        static string file;

        public static void Open(string path)
        {
            values.Clear();
            file = path;
            if (file == null || !File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] pair = line.Split('=');
                values[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
            }
        }

        public static int GetInt(string key) { return (int)GetFloat(key); }
        public static void SetInt(string key, int value) { SetFloat(key, value); }

        public static float GetFloat(string key)
        {
            values.TryGetValue(key, out float value);
            return value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
            if (file == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, float> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value.ToString("R", CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(file, lines);
        }
    }

    public static class Resources
    {
        // The art is missing: a blank placeholder named after its path.
        public static T Load<T>(string path) where T : Object, new()
        {
            // Unity returns null for a path with no asset; here every path gives a new blank
            // object named after the path.
            T placeholder = new T();
            placeholder.name = path;
            return placeholder;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        public static void OpenURL(string url)
        {
            Debug.Log("open URL " + url);
        }

        public static void LoadLevel(string name)
        {
            // Only records and logs the name; unlike Unity, the current scene stays loaded and no
            // other scene is built.
            loadedLevelName = name;
            Debug.Log("load level " + name);
        }
    }
}
