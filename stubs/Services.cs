// Stand-in for Unity's input, screen, storage, logging and services (Analytics, Unity Ads): a plain replacement, not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    // The host sets the mouse; there are no touches on this desktop.
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool held, down, up;

        internal static void SetMouseButton(bool pressed)
        {
            // Down and up are not cleared each frame as in Unity, where GetMouseButtonDown is true
            // only on the frame of the press. Here each stays set until the button changes state
            // again, and calling this again with the same state leaves both as they are.
            if (pressed != held) { down = pressed; up = !pressed; }
            held = pressed;
        }

        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index)); }
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
        public static int sleepTimeout;
    }

    public static class SystemInfo
    {
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// Only prints the URL, where Unity opens it in the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
    }

    // Kept in memory for the process.
    public static class PlayerPrefs
    {
        internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Does nothing here, where Unity writes the values to persistent storage.
        /// </summary>
        public static void Save() { }
    }

    // No art ships: every asset is a blank placeholder of the asked type, named by its path (a clip is a second of silence).
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            var asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path;
            if (asset is AudioClip clip) { clip.channels = 1; clip.frequency = clip.samples = 44100; }
            return asset;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    // No ad network here: a placement is ready only when the host makes it so; a shown video is watched to the end.
    public static class Advertisement
    {
        internal static HashSet<string> ready = new HashSet<string>();

        public static bool IsReady(string placementId) { return ready.Contains(placementId); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = ready.Remove(placementId) ? ShowResult.Finished : ShowResult.Failed;
            Console.WriteLine("Advertisement: " + placementId + " " + result);
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(result);
        }
    }
}
