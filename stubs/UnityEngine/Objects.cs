// Stand-in for the Unity engine (which can't run here): its objects, components and behaviours,
// with only the members the game's scripts call. Engine.cs holds the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model in memory: each GameObject registers itself in Engine.objects,
    /// components run Awake as they are added, and MonoBehaviour.Tick, driven by the host, resumes
    /// coroutines and fires due Invoke calls.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal bool keptOnLoad;

        /// <summary>
        /// Unity skips inactive objects here, but this stub returns the first live component of
        /// type T whether or not its object is active.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault(c => c);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            target.keptOnLoad = true;
        }

        // As in Unity, a destroyed object compares equal to null and is false.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }

        /// <summary>
        /// This only sets the flag and runs no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Creates the component and runs its Awake at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the named method on this object's components and on its children's.
        /// </summary>
        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject child in Engine.objects.ToList().Where(IsAncestorOf))
            {
                received |= Engine.Deliver(child, methodName);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                // Unity reports this as an error, while the stub writes a plain log line.
                Debug.Log("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        private bool IsAncestorOf(GameObject other)
        {
            for (Transform t = other.transform; t != null; t = t.parent)
            {
                if (t.gameObject == this)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        private readonly List<Coroutine> coroutines = new List<Coroutine>();
        private readonly List<KeyValuePair<float, string>> invokes = new List<KeyValuePair<float, string>>();

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Runs the routine to its first yield at once; Engine.Frame resumes it later.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<float, string>(Time.time + time, methodName));
        }

        internal void Tick()
        {
            foreach (Coroutine coroutine in coroutines.ToList().Where(c => c.ready()))
            {
                coroutine.Step();
            }
            coroutines.RemoveAll(c => c.done);

            foreach (KeyValuePair<float, string> due in invokes.Where(i => i.Key <= Time.time).ToList())
            {
                invokes.Remove(due);
                Engine.Call(this, due.Value);
            }
        }
    }

    public class Coroutine
    {
        private readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        internal Func<bool> ready;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                ready = () => false;
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            IEnumerator nested = routine.Current as IEnumerator;
            if (wait != null)
            {
                float until = Time.time + wait.seconds;
                ready = () => Time.time >= until;
            }
            else if (nested != null)
            {
                Coroutine inner = owner.StartCoroutine(nested);
                ready = () => inner.done;
            }
            else
            {
                // null, or a WWW, whose answer is already in: resumed on the next frame.
                ready = () => true;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
