// Stand-in for Unity's player services (Time, Screen, Input, PlayerPrefs, Application, Debug,
// Camera, GUI, GUILayout, Social): the members this game's scripts call, plus the device input
// that the example feeds in.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>A frame is 1/60 s.</summary>
    public static class Time
    {
        const double frame = 1.0 / 60;
        static double now, real;
        public static float timeScale = 1;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return (float)real; } }

        internal static void Restart() { now = real = 0; deltaTime = 0; }

        internal static void Advance()
        {
            deltaTime = (float)(frame * timeScale);
            now += deltaTime;
            real += frame;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>The display's size and density are set by the example, as the device has them.</summary>
    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static int width, height;
        public static float dpi;
    }

    /// <summary>The device's tilt and the finger's movement per frame, set by the example.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration { get; set; }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
    }

    /// <summary>Kept in memory for the whole run, across a relaunch, as on a device.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application
    {
        public static void Quit() { Engine.Quit(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Orthographic: the view spans twice orthographicSize in height, at the screen's aspect.</summary>
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float nearClipPlane = 0.3f;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            return new Vector3(p.x + (position.x - 0.5f) * 2 * halfWidth, p.y + (position.y - 0.5f) * 2 * orthographicSize, p.z + position.z);
        }
    }

    public static class GUI
    {
        /// <summary>The labels drawn in this frame's OnGUI.</summary>
        public static readonly List<string> labels = new List<string>();
        public static Color color;
        public static void Label(Rect position, string text) { labels.Add(text); }
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        static string click;

        /// <summary>The example's click: true when a button of that label took it in the next frame.</summary>
        public static bool Click(string label)
        {
            click = label;
            Engine.Frame();
            bool taken = click == null;
            click = null;
            return taken;
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            if (click == null || click != text) return false;
            click = null;
            return true;
        }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}
