// Stand-in for the Unity engine (which can't run here): values, GUI elements, particles, time,
// the application, PlayerPrefs and WWW, with only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    /// <summary>
    /// Blank art: the stand-in has no pixels to hold.
    /// </summary>
    public class Texture : Object
    {
    }

    public class GUITexture : Component
    {
        public Color color;
        public Texture texture;
    }

    public class GUIText : Component
    {
        public string text;
        public int fontSize;
    }

    public enum TextAnchor
    {
        MiddleRight
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public struct ParticleCollisionEvent
    {
    }

    public class ParticleSystem : Component
    {
        private GameObject hitObject;
        private int hitEvents;

        /// <summary>
        /// Host part (not Unity API): this system's particles hit an object in that many events.
        /// </summary>
        public void Hit(GameObject other, int events)
        {
            hitObject = other;
            hitEvents = events;
            Engine.Deliver(gameObject, "OnParticleCollision", other);
        }

        public int GetSafeCollisionEventSize()
        {
            return hitEvents;
        }

        public int GetCollisionEvents(GameObject other, ParticleCollisionEvent[] collisionEvents)
        {
            return other == hitObject ? Math.Min(hitEvents, collisionEvents.Length) : 0;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string identifier = "com.example.game";
        public static string productName = "Game";

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application quits");
            Engine.QuitRequested = true;
        }
    }

    /// <summary>
    /// Kept in memory; the host loads them from a file at start and saves them at exit, as a
    /// device keeps them between starts.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return prefs.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }

        /// <summary>
        /// Host part: one line a key, "key TAB i|s TAB value".
        /// </summary>
        public static void Load(string path)
        {
            DeleteAll();
            foreach (string[] line in File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')) : new string[0][])
            {
                prefs[line[0]] = line[1] == "i" ? (object)int.Parse(line[2]) : line[2];
            }
        }

        public static void Save(string path)
        {
            File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
        }
    }

    /// <summary>
    /// A real HTTP GET (HttpClient follows the http_proxy setting), made at once: a coroutine that
    /// yields it resumes on the next frame with the answer in.
    /// </summary>
    public class WWW
    {
        public string error { get; private set; }

        public WWW(string url)
        {
            try
            {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                {
                    client.GetStringAsync(url).GetAwaiter().GetResult();
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
