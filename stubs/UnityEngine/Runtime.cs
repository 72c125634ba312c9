// Stand-in for Unity's runtime services (not Unity): time, saved preferences, the log, gizmos,
// the application, audio, cameras and settings. The host sets what a device would report.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>Kept in a plain text file, a line a key (path in PLAYERPREFS, default
    /// PlayerPrefs.txt), so that a second start is a returning player.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, (char kind, string value)> values;

        public static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

        static Dictionary<string, (char kind, string value)> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, (char, string)>();
                    if (File.Exists(Path))
                        foreach (var parts in File.ReadAllLines(Path).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                            values[parts[0]] = (parts[1][0], parts[2]);
                }
                return values;
            }
        }

        static string Get(string key, char kind) => Values.TryGetValue(key, out var v) && v.kind == kind ? v.value : null;

        static void Set(string key, char kind, string value)
        {
            Values[key] = (kind, value);
            Save();
        }

        public static int GetInt(string key) => int.Parse(Get(key, 'i') ?? "0", CultureInfo.InvariantCulture);
        public static float GetFloat(string key) => float.Parse(Get(key, 'f') ?? "0", CultureInfo.InvariantCulture);
        public static string GetString(string key) => Get(key, 's') ?? "";
        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, 's', value);

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        /// <summary>
        /// Each Set or DeleteAll rewrites the whole file at once, whereas Unity keeps changes in
        /// memory until PlayerPrefs.Save or quit.
        /// </summary>
        static void Save() => File.WriteAllLines(Path, Values.Select(p => $"{p.Key}\t{p.Value.kind}\t{p.Value.value}"));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Prints what it draws.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) => Debug.Log($"gizmo line {from} -> {to}");
        public static void DrawWireSphere(Vector3 center, float radius) => Debug.Log($"gizmo sphere {center} r {radius}");
    }

    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>The host loads the scene before the next frame.</summary>
        public static void LoadLevelAsync(int index) => Engine.pendingLoad = index;

        /// <summary>
        /// Only logs the address, whereas Unity opens it in the device's browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Engine.Broadcast("OnApplicationQuit");
            Engine.Quit = true;
        }
    }

    public static class SystemInfo
    {
        /// <summary>Megabytes of memory; the host's device.</summary>
        public static int systemMemorySize { get; set; } = 4096;
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class Material : Object
    {
        readonly HashSet<string> keywords = new HashSet<string>();
        public void EnableKeyword(string keyword) => keywords.Add(keyword);
        public void DisableKeyword(string keyword) => keywords.Remove(keyword);
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        /// <summary>
        /// Play and PlayOneShot make no sound in this stub, unlike Unity's AudioSource.
        /// </summary>
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Animator : Behaviour { }

    public class Camera : Behaviour
    {
        public float farClipPlane { get; set; } = 1000;
    }
}
