// Stand-in for Unity's application and device services: paths, screen, network state, device id, quality,
// random numbers and immediate-mode GUI. The host sets the paths and the screen size, and reads Player.quitRequested.
using System;
using System.IO;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath { get { return Player.persistentDataPath; } }
        public static string dataPath { get { return Player.dataPath; } }
        public static bool runInBackground;
        public static int targetFrameRate = -1;
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void Quit() { Player.quitRequested = true; }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    public static class Screen
    {
        /// <summary>Size of the player's screen in pixels; the host may set it.</summary>
        public static int width = 1280, height = 720;
        public static int sleepTimeout;
    }

    public static class SystemInfo
    {
        static string id;
        /// <summary>A hash of this machine's id, the same on every run.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (id == null)
                {
                    string machine = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                    using (var sha = System.Security.Cryptography.SHA1.Create())
                        id = BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(machine))).Replace("-", "").ToLowerInvariant();
                }
                return id;
            }
        }
    }

    public static class QualitySettings
    {
        /// <summary>Nothing is drawn, so a quality level changes nothing.</summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        /// <summary>An int from min to max, max excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class StaticBatchingUtility
    {
        /// <summary>Batching is a drawing optimisation; nothing is drawn.</summary>
        public static void Combine(GameObject staticBatchRoot) { }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(Vector2 position, Vector2 size) { x = position.x; y = position.y; width = size.x; height = size.y; }
    }

    public static class GUI
    {
        /// <summary>Immediate-mode GUI draws nothing here.</summary>
        public static void Label(Rect position, string text) { }
    }

    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
