// Stand-in for the Unity engine's device side (not Unity's code): input, screen, camera,
// vibration and PlayerPrefs. The host sets the input; PlayerPrefs live in a plain text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 acceleration;
        internal static Touch? finger;

        public static int touchCount { get { return finger == null ? 0 : 1; } }

        /// <summary>
        /// The index is ignored here and the single finger is returned, so with no finger down it
        /// throws from Nullable.Value; Unity throws for any index not below touchCount.
        /// </summary>
        public static Touch GetTouch(int index) { return finger.Value; }
    }

    public static class Screen
    {
        /// <summary>
        /// Writable fields with fixed defaults here, set by the host; in Unity the screen size is
        /// read-only and comes from the device.
        /// </summary>
        public static int width = 640, height = 960, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("the phone vibrates"); }
    }

    // Read on first use from the file that PLAYERPREFS names, else playerprefs.txt here; written by Save.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

        static Dictionary<string, string> Values {
            get {
                if (values == null) {
                    values = new Dictionary<string, string>();
                    foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0]) {
                        string[] kv = line.Split('=', 2);
                        values[kv[0]] = kv[1];
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            Values.TryGetValue(key, out string s);
            int.TryParse(s, out int v);
            return v;
        }

        public static float GetFloat(string key)
        {
            Values.TryGetValue(key, out string s);
            float.TryParse(s, out float v);
            return v;
        }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

        public static void SetFloat(string key, float value) { Values[key] = value.ToString(); }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteAll() { Values.Clear(); }

        public static void Save() { File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value)); }
    }
}
