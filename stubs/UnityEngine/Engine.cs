// Stand-in for the Unity engine's player loop (not Unity API): the host's part, which creates
// nothing itself but runs frames, delivers messages by name and clears the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Game time that one frame advances Time.time by (a power of two, so sums stay exact).
        /// </summary>
        public const float FrameTime = 1f / 16;

        internal static readonly List<GameObject> objects = new List<GameObject>();

        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// One frame: Start for the behaviours that have not started, then their coroutines and
        /// Invoke calls that are due.
        /// </summary>
        public static void Frame()
        {
            Time.time += FrameTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b))
            {
                behaviour.Tick();
            }
        }

        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds; Time.time < end; )
            {
                Frame();
            }
        }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name);
        }

        /// <summary>
        /// A scene load: destroys every object that DontDestroyOnLoad did not keep.
        /// </summary>
        public static void LoadScene()
        {
            foreach (GameObject gone in objects.Where(o => !o.keptOnLoad).ToList())
            {
                gone.destroyed = true;
                gone.components.ForEach(c => c.destroyed = true);
                objects.Remove(gone);
            }
        }

        /// <summary>
        /// A new start of the game: every object destroyed, time back to zero. PlayerPrefs stay.
        /// </summary>
        public static void Reset()
        {
            objects.ForEach(o => o.keptOnLoad = false);
            LoadScene();
            Time.time = 0;
            QuitRequested = false;
        }

        /// <summary>
        /// Calls the named method, public or not, on each of the object's components that has
        /// one, as Unity delivers a message: each argument converted to its parameter's type
        /// (text to numbers, enums by name, objects by name), missing optional parameters taking
        /// their defaults. False when no component took it.
        /// </summary>
        public static bool Deliver(GameObject target, string methodName, params object[] args)
        {
            bool received = false;
            foreach (Component component in target.components.ToList())
            {
                received |= Call(component, methodName, args);
            }
            return received;
        }

        internal static bool Call(Component component, string methodName, params object[] args)
        {
            for (Type type = component.GetType(); type != null; type = type.BaseType)
            {
                IEnumerable<MethodInfo> methods = type
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == methodName)
                    .OrderBy(m => !m.IsPublic).ThenBy(m => m.GetParameters().Length);
                foreach (MethodInfo method in methods)
                {
                    object[] values = Arguments(method.GetParameters(), args);
                    if (values != null)
                    {
                        method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, values, null);
                        return true;
                    }
                }
            }
            return false;
        }

        private static object[] Arguments(ParameterInfo[] parameters, object[] args)
        {
            if (args.Length > parameters.Length || parameters.Skip(args.Length).Any(p => !p.HasDefaultValue))
            {
                return null;
            }
            try
            {
                return parameters.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
            {
                return null;
            }
        }

        private static object Convert(object arg, Type type)
        {
            string text = arg as string;
            if (text == null || type == typeof(string))
            {
                return arg;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type == typeof(GameObject))
            {
                return Find(text);
            }
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
