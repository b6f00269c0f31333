// Stand-in for the Unity engine (not the engine itself): time, input, screen, application, saved prefs, physics queries and the local social platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        internal static int frame;

        /// <summary>
        /// Every frame lasts exactly 1/60 s here, and time is the frame count divided by 60. In
        /// Unity both follow the real frame time.
        /// </summary>
        public static float deltaTime => 1f / 60;
        public static float time => frame / 60f;
    }

    public static class Input
    {
        static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool held, wasHeld;

        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// The button number is ignored, so every button reads as the single finger from Hold,
        /// unlike Unity, which tracks each button separately.
        /// </summary>
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => held && !wasHeld;

        /// <summary>Host: the key is down in the next frame.</summary>
        public static void Press(KeyCode key) => keys.Add(key);

        /// <summary>Host: a finger (mouse button 0) on this screen point until Release.</summary>
        public static void Hold(Vector3 screenPoint)
        {
            mousePosition = screenPoint;
            held = true;
        }

        public static void Release() => held = wasHeld = false;

        internal static void EndFrame()
        {
            keys.Clear();
            wasHeld = held;
        }

        internal static void Clear()
        {
            EndFrame();
            held = wasHeld = false;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 480, unlike Unity, which reports the real window size.
        /// </summary>
        public static int width => 800;
        public static int height => 480;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string loadedLevelName;

        public static void LoadLevel(string name) => Engine.nextScene = name;
        /// <summary>
        /// Only prints the URL, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.QuitAsked = true;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs = new Dictionary<string, string>();
        static string file;

        /// <summary>Host: reads the prefs from this file of key=value lines, and writes them there on each change.</summary>
        public static void Open(string path)
        {
            file = path;
            prefs.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
                if (line.Contains('=')) prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        }

        internal static void Clear()
        {
            prefs.Clear();
            file = null;
        }

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out string v) && int.TryParse(v, out int n) ? n : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
            if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * random.Next((1 << 24) + 1) / (1 << 24);

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
                return v;
            }
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Cos(float f) => (float)Math.Cos(f);
    }

    /// <summary>There are no 3D colliders: a ray hits nothing.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) => Engine.Boxes().FirstOrDefault(c =>
            Math.Abs(point.x - c.transform.position.x) * 2 <= c.size.x && Math.Abs(point.y - c.transform.position.y) * 2 <= c.size.y);
    }

    /// <summary>The engine's local platform: the local user signs in at once.</summary>
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();

        public static void ShowAchievementsUI() => Console.WriteLine("Social: achievements screen opened");
        public static void ShowLeaderboardUI() => Console.WriteLine("Social: leaderboard screen opened");
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("Social: local user signed in");
            callback(true);
        }
    }
}
