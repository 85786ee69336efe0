// Stand-in for the Unity engine's player loop, for the host (the example and the tests): it holds the
// scene builders in build order, loads scenes, runs frames and records what the game asks of the device.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Loads a scene by destroying all objects and running its builder, deferring Awake and
    /// OnEnable until the build ends; each Frame runs pending Starts, Updates, coroutines, then a
    /// requested load.
    /// </summary>
    public static class Host
    {
        public static readonly List<string> scenes = new List<string>();
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static string scene;
        public static string lastURL;
        public static bool quit;
        internal static string pending;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<System.Action> builders = new List<System.Action>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frameCount;
        static bool building;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
            public int frame;
        }

        /// <summary>Registers the builder of a scene; the order of the calls is the build order.</summary>
        public static void AddScene(string name, System.Action build)
        {
            scenes.Add(name);
            builders.Add(build);
        }

        /// <summary>Destroys every object of the scene loaded, then builds the named one and wakes it.</summary>
        public static void Load(string name)
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            scene = name;
            building = true;
            builders[scenes.IndexOf(name)]();
            building = false;
            behaviours.ToList().ForEach(Refresh);
        }

        /// <summary>One frame of the given length: pending Starts, then Updates, then coroutines, then a scene load asked for.</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            // Unlike Unity, which measures real frame time, deltaTime here is the given length
            // times timeScale, so a frame at timeScale 0 has zero length.
            Time.deltaTime = seconds * Time.timeScale;
            for (MonoBehaviour b = NextToStart(); b != null; b = NextToStart())
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.live && b.started)
                    Call(b, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r) || r.frame == frameCount)
                    continue;
                r.wait -= Time.deltaTime;
                if (r.wait <= 0.0001f)
                    Advance(r);
            }
            if (pending != null)
            {
                string next = pending;
                pending = null;
                Load(next);
            }
        }

        static MonoBehaviour NextToStart()
        {
            return behaviours.FirstOrDefault(b => b.live && !b.started);
        }

        internal static void Add(MonoBehaviour b)
        {
            behaviours.Add(b);
            Refresh(b);
        }

        internal static void Refresh(GameObject g)
        {
            g.components.OfType<MonoBehaviour>().ToList().ForEach(Refresh);
            g.transform.children.ToList().ForEach(t => Refresh(t.gameObject));
        }

        static void Refresh(MonoBehaviour b)
        {
            bool on = b.gameObject.activeInHierarchy;
            if (building || on == b.live)
                return;
            b.live = on;
            if (on && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            Call(b, on ? "OnEnable" : "OnDisable");
            if (!on)
                routines.RemoveAll(r => r.owner == b);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.wait = wait == null ? 0 : wait.seconds;
            r.frame = frameCount;
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (m != null)
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
