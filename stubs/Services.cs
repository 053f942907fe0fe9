// Stand-in for Unity's services (not Unity's code): Time, Input, PlayerPrefs (in memory for the
// run), QualitySettings, Application, ScreenCapture (a blank placeholder PNG), Debug, SceneManager,
// and the attributes and enums the game names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public const float frameTime = 1f / 60f;
        static float clock;
        internal static bool inFixedStep;
        public static float timeScale = 1;
        public static float time => clock;
        /// <summary>
        /// Every frame lasts a fixed 1/60 s scaled by timeScale, while Unity measures the real time
        /// between frames.
        /// </summary>
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameTime * timeScale;
        /// <summary>
        /// This is fixed at 0.02 and read-only, while Unity's fixedDeltaTime defaults to 0.02 but
        /// can be set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        internal static void BeginFrame() => clock += frameTime * timeScale;
        internal static void Reset() { clock = 0; timeScale = 1; }
    }

    public enum KeyCode
    {
        None, Space, Escape, Return, Tab, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftShift, Mouse0, Mouse1, Mouse2
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), releaseNext = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// It returns the host's value as set, with no smoothing, while Unity eases keyboard axes
        /// by sensitivity and gravity.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        /// <summary>Pressed for the next frame only.</summary>
        internal static void Press(KeyCode key) { Hold(key); releaseNext.Add(key); }
        internal static void Hold(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }
        internal static void Release(KeyCode key) => held.Remove(key);

        internal static void EndFrame()
        {
            down.Clear();
            foreach (var k in releaseNext) held.Remove(k);
            releaseNext.Clear();
        }

        internal static void Reset() { held.Clear(); down.Clear(); releaseNext.Clear(); axes.Clear(); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        /// <summary>
        /// Save does nothing and the values stay in memory, while Unity writes them to disk.
        /// </summary>
        public static void Save() { }
        /// <summary>The saved value, or null: for the host's prefs command.</summary>
        public static object Peek(string key) => values.TryGetValue(key, out var v) ? v : null;
    }

    public static class QualitySettings
    {
        static int level = 2;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = Math.Clamp(index, 0, 5);
    }

    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>Set by the host; the game's build target is Android.</summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        /// <summary>
        /// It prints the address through the host, while Unity opens it in a browser.
        /// </summary>
        public static void OpenURL(string url) => EngineHost.Output("url " + url);
    }

    public static class ScreenCapture
    {
        // A 1x1 blank PNG: art is a placeholder here.
        static readonly byte[] blank = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");

        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, blank);
            EngineHost.Output("screenshot " + filename);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => EngineHost.Output(Format(message));
        public static void LogError(object message) => EngineHost.Output("error: " + Format(message));
        public static void LogException(Exception e)
        {
            var frame = new System.Diagnostics.StackTrace(e).GetFrame(0)?.GetMethod();
            LogError(e.GetType().Name + ": " + e.Message + (frame == null ? "" : " (at " + frame.DeclaringType?.Name + "." + frame.Name + ")"));
        }
        /// <summary>
        /// Nothing is drawn, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

        static string Format(object message) => message is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : message?.ToString() ?? "Null";
    }

    public enum HumanBodyBones { Hips, Spine, Chest, UpperChest, Neck, Head, LeftHand, RightHand, LeftFoot, RightFoot }
    public enum LightShadows { None, Hard, Soft }
    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class CreateAssetMenuAttribute : Attribute { public string menuName; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => EngineHost.RequestScene(sceneBuildIndex);
        public static void LoadScene(string sceneName) => EngineHost.RequestScene(sceneName);
    }
}
