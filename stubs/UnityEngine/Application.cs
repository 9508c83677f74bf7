// Stand-in of the Unity engine (UnityEngine): Application, Screen, Time, PlayerPrefs, Input and sound state.
// Only the members the game's scripts call, plus setters marked host-only that the stand-in player uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        Android = 11,
    }

    public static class Application
    {
        // set: host-only
        public static string persistentDataPath { get; set; }

        // set: host-only
        public static RuntimePlatform platform { get; set; }

        public static int targetFrameRate { get; set; }

        public static bool isLoadingLevel => Host.LevelRequested;

        // The data folder is there from the start, as on a device.
        internal static void Reset(string dataPath)
        {
            persistentDataPath = dataPath;
            Directory.CreateDirectory(dataPath);
            platform = RuntimePlatform.Android;
            targetFrameRate = -1;
        }

        // The level is loaded at the end of the frame.
        public static void LoadLevel(string name) => Host.RequestLevel(name);

        public static void OpenURL(string url) => Host.Log($"OpenURL {url}");

        public static void Quit()
        {
            Host.Log("Quit");
            Host.QuitRequested = true;
        }
    }

    public static class Screen
    {
        // set: host-only
        public static int width { get; set; }

        // set: host-only
        public static int height { get; set; }

        public static int sleepTimeout { get; set; }

        internal static void Reset()
        {
            width = 800;
            height = 480;
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Time
    {
        internal static float frameTime;
        internal static float fixedTime;
        internal static float levelLoadTime;
        internal static bool inFixedStep;
        static float frameDeltaTime;

        /// <summary>
        /// Fixed at 0.02 s in this stub; Unity's Time.fixedDeltaTime defaults to 0.02 but can be
        /// set.
        /// </summary>
        public const float fixedDeltaTime = 0.02f;

        public static float timeScale { get; set; } = 1;

        public static float time => inFixedStep ? fixedTime : frameTime;

        public static float deltaTime { get => inFixedStep ? fixedDeltaTime : frameDeltaTime; internal set => frameDeltaTime = value; }

        public static float timeSinceLevelLoad => time - levelLoadTime;

        internal static void Reset()
        {
            frameTime = fixedTime = levelLoadTime = frameDeltaTime = 0;
            inFixedStep = false;
            timeScale = 1;
        }
    }

    // Kept in a file under Application.persistentDataPath, written at each Set.
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        // host-only: every saved key and value
        public static IEnumerable<KeyValuePair<string, object>> All => values;

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string[] line in File.ReadAllLines(FilePath).Select(l => l.Split('\t', 3)).Where(l => l.Length == 3))
            {
                if (line[0] == "int") values[line[1]] = int.Parse(line[2], CultureInfo.InvariantCulture);
                else if (line[0] == "float") values[line[1]] = float.Parse(line[2], CultureInfo.InvariantCulture);
                else values[line[1]] = line[2];
            }
        }

        /// <summary>
        /// Unity keeps changes in memory until PlayerPrefs.Save or a normal quit; this stub
        /// rewrites the whole file on every Set.
        /// </summary>
        static void Set(string key, object value)
        {
            values[key] = value;
            File.WriteAllLines(FilePath, values.Select(v => v.Value switch
            {
                int i => $"int\t{v.Key}\t{i.ToString(CultureInfo.InvariantCulture)}",
                float f => $"float\t{v.Key}\t{f.ToString("R", CultureInfo.InvariantCulture)}",
                _ => $"string\t{v.Key}\t{v.Value}",
            }));
        }

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object value) && value is T typed ? typed : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // set: host-only; pixels from the bottom-left
        public static Touch[] touches { get; set; } = new Touch[0];

        /// <summary>
        /// An axis never set reads 0 here, whereas Unity reports an error for an axis name missing
        /// from its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        // host-only
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void Reset()
        {
            axes.Clear();
            touches = new Touch[0];
        }
    }

    // Sound is state only: nothing is heard.
    public sealed class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play marks the source playing even without a clip, and it stays so until Pause or Stop;
        /// in Unity a non-looping source stops by itself when its clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }
}
