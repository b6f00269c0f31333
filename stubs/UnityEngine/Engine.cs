// Stand-in for the Unity engine (not the engine itself): the frame loop, scene loads and 2D triggers, and the host's side that the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Job
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator routine;
            public float at, rate;
            public bool dead;
        }

        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<Job> calls = new List<Job>(), routines = new List<Job>();
        internal static string nextScene;
        static List<Action> later = new List<Action>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool building;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitAsked;

        public static IEnumerable<GameObject> Roots => roots.ToList();

        /// <summary>Application.LoadLevel(scene) runs this to build the scene.</summary>
        public static void Register(string scene, Action build) => scenes[scene] = build;

        /// <summary>Makes a scene's object an asset: never awake, updated, found or unloaded.</summary>
        public static GameObject Prefab(GameObject g)
        {
            roots.Remove(g);
            g.asset = true;
            return g;
        }

        /// <summary>Runs the action at the start of the next frame.</summary>
        public static void Later(Action action) => later.Add(action);

        public static void Reset()
        {
            foreach (GameObject g in roots.ToList()) Kill(g);
            doomed.Clear();
            calls.Clear();
            routines.Clear();
            later.Clear();
            touching.Clear();
            nextScene = null;
            QuitAsked = false;
            Time.frame = 0;
            PlayerPrefs.Clear();
            Input.Clear();
            Social.localUser = new SocialPlatforms.LocalUser();
        }

        public static void Play(float seconds)
        {
            // Frames have a fixed length of 1/60 second: 0.1 seconds is six steps, and anything
            // under 1/120 second rounds to none. Unity's frames vary in length.
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Step();
        }

        public static void Step()
        {
            Time.frame++;
            List<Action> now = later;
            later = new List<Action>();
            now.ForEach(a => a());
            List<MonoBehaviour> live = All().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();
            foreach (MonoBehaviour b in live)
                if (b.live && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in live) if (b.live) Call(b, "Update");
            RunDue(calls, j =>
            {
                if (j.rate < 0) j.dead = true; else j.at += j.rate;
                Call(j.owner, j.name);
            });
            RunDue(routines, Resume);
            foreach (MonoBehaviour b in live) if (b.live) Call(b, "LateUpdate");
            // Overlaps are checked once per frame, after LateUpdate. Unity runs its 2D physics and
            // trigger messages in fixed steps before Update.
            Triggers();
            doomed.ForEach(Kill);
            doomed.Clear();
            if (nextScene != null) Load();
            Input.EndFrame();
        }

        static void RunDue(List<Job> jobs, Action<Job> run)
        {
            for (int i = 0, n = jobs.Count; i < n; i++)
                if (!jobs[i].dead && Time.time >= jobs[i].at - 1e-4f) run(jobs[i]);
            jobs.RemoveAll(j => j.dead);
        }

        internal static void Resume(Job job)
        {
            bool more = false;
            try { more = job.routine.MoveNext(); }
            catch (Exception e) { Report(e); }
            // Any yielded value other than WaitForSeconds, including another coroutine, waits just
            // one frame here. Unity waits for a yielded coroutine to finish.
            if (!more) job.dead = true;
            // null waits for the next frame.
            else job.at = Time.time + (job.routine.Current is WaitForSeconds w ? w.seconds : 0.5f / 60);
        }

        internal static void Stop(List<Job> jobs, Func<Job, bool> which)
        {
            foreach (Job j in jobs) if (which(j)) j.dead = true;
        }

        static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);

        /// <summary>Calls the script's method of that name, of any access; an exception is printed, as the engine logs it.</summary>
        internal static bool Call(MonoBehaviour b, string name, params object[] args)
        {
            (Type, string) key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Report(e); }
            return true;
        }

        internal static List<GameObject> All()
        {
            List<GameObject> all = new List<GameObject>();
            void Walk(GameObject g)
            {
                all.Add(g);
                g.transform.children.ForEach(t => Walk(t.gameObject));
            }
            roots.ToList().ForEach(Walk);
            return all;
        }

        /// <summary>Awake and OnEnable for the scripts that became active, OnDisable for those that stopped.</summary>
        internal static void Sync(GameObject g)
        {
            if (building) return;
            bool on = g.activeInHierarchy;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => b.live != on).ToList())
            {
                if (on)
                {
                    b.live = true;
                    if (!b.awake) Call(b, "Awake");
                    b.awake = true;
                    Call(b, "OnEnable");
                }
                else Disable(b);
            }
            g.transform.children.ToList().ForEach(t => Sync(t.gameObject));
        }

        /// <summary>OnDisable; the script's invokes and coroutines stop with it.</summary>
        static void Disable(MonoBehaviour b)
        {
            b.live = false;
            Call(b, "OnDisable");
            Stop(calls, j => j.owner == b);
            Stop(routines, j => j.owner == b);
        }

        internal static void Kill(Object o)
        {
            if (o == null) return;
            if (o is GameObject g)
            {
                g.active = false;
                Sync(g);
                Transform parent = g.transform.parent;
                if (parent != null) parent.children.Remove(g.transform); else roots.Remove(g);
                void Mark(GameObject x)
                {
                    x.destroyed = true;
                    x.components.ForEach(c => c.destroyed = true);
                    x.transform.children.ForEach(t => Mark(t.gameObject));
                }
                Mark(g);
            }
            else
            {
                Component c = (Component)o;
                if (c is MonoBehaviour b && b.live) Disable(b);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>Copies the object, its children and components; references into the original's tree point into the copy's.</summary>
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> copied = new List<Component>();
            GameObject Clone(GameObject src, Transform parent)
            {
                GameObject g = new GameObject(src.name) { tag = src.tag, active = src.active };
                if (parent != null) g.transform.parent = parent;
                g.transform.localPosition = src.transform.localPosition;
                map[src] = g;
                map[src.transform] = g.transform;
                foreach (Component c in src.components.Where(c => !(c is Transform)))
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType());
                    g.Attach(n);
                    map[c] = n;
                    copied.Add(c);
                }
                src.transform.children.ForEach(t => Clone(t.gameObject, g.transform));
                return g;
            }
            object Remap(object v)
            {
                if (v is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
                if (!(v is Object[] list)) return v;
                Array a = Array.CreateInstance(v.GetType().GetElementType(), list.Length);
                for (int i = 0; i < list.Length; i++) a.SetValue(Remap(list[i]), i);
                return a;
            }
            GameObject root = Clone(original, null);
            root.name = original.name + "(Clone)";
            foreach (Component c in copied)
                for (Type t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(map[c], Remap(f.GetValue(c)));
            return root;
        }

        static void Load()
        {
            string scene = nextScene;
            nextScene = null;
            roots.Where(g => !g.kept).ToList().ForEach(Kill);
            building = true;
            try { scenes[scene](); }
            finally { building = false; }
            Application.loadedLevelName = scene;
            Console.WriteLine("Scene: " + scene);
            roots.ToList().ForEach(Sync);
        }

        /// <summary>The enabled colliders of active objects.</summary>
        internal static List<Collider2D> Boxes() =>
            All().Where(g => g.activeInHierarchy).Select(g => g.collider2D).Where(c => c != null && c.enabled).ToList();

        /// <summary>Sends OnTriggerEnter2D to both sides when two enabled boxes start to overlap.</summary>
        static void Triggers()
        {
            List<Collider2D> boxes = Boxes();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            foreach (Collider2D a in boxes)
                foreach (Collider2D b in boxes)
                {
                    Vector3 p = a.transform.position, q = b.transform.position;
                    // Any two enabled boxes that overlap trigger here, with no Rigidbody2D or
                    // trigger flag needed, unlike Unity. Boxes whose edges only touch do not
                    // count, and no OnTriggerStay2D or OnTriggerExit2D is ever sent.
                    if (a == b || Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (s.live) Call(s, "OnTriggerEnter2D", b);
                }
            touching = now;
        }
    }
}
