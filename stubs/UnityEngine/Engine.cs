// Stands in for the Unity engine, which can't be had here: the frame loop, scene loading and a small
// 2D physics step. Engine itself is not Unity API: it is what the host program uses to register
// scenes, run frames and read what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<string> names = new List<string>();
        static readonly List<Action> builders = new List<Action>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>(), triggered = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loading;
        internal static int pending = -1;
        static int frame;
        static float fixedTime;

        /// <summary>What a player would see or hear: GUI drawings of the last frame, clips played,
        /// the URL opened, Debug.Log lines, a quit request.</summary>
        public static readonly List<string> gui = new List<string>(), played = new List<string>(), log = new List<string>();
        public static string url;
        public static bool quit;

        internal class Routine { public MonoBehaviour owner; public IEnumerator it; public float until; public int frame; }

        /// <summary>A fresh start: no scenes, no objects, the clocks and the screen as at launch.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList()) Kill(g);
            foreach (var list in new[] { names, gui, played, log }) list.Clear();
            builders.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); touching.Clear(); triggered.Clear();
            url = null; quit = false; pending = -1; frame = 0; fixedTime = 0;
            Time.time = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
            Screen.width = 1920; Screen.height = 1080; Screen.next = null;
            Random.seed = 1;
        }

        /// <summary>Adds a scene in build order, with the code that builds its objects.</summary>
        public static void Register(string name, Action build) { names.Add(name); builders.Add(build); }

        /// <summary>Keeps an object out of every scene until Instantiate copies it in.</summary>
        public static void Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (var c in go.transform.children) Prefab(c.gameObject);
        }

        public static void Load(int index)
        {
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(g);
            touching.Clear(); triggered.Clear();
            if (Screen.next != null) (Screen.width, Screen.height) = Screen.next.Value;
            Application.loadedLevel = index;
            Application.loadedLevelName = names[index];
            int first = objects.Count;
            loading = true;
            try { builders[index](); }
            finally { loading = false; }
            foreach (var g in objects.Skip(first).ToList())
                foreach (var c in g.components.ToList()) Wake(c);
            Flush();
        }

        public static void Frame()
        {
            frame++;
            // Every frame in this stub lasts exactly 1/60 s, while Unity's frame time varies.
            Time.realtimeSinceStartup += 1f / 60;
            float dt = Time.timeScale / 60;
            Time.time += dt;
            foreach (var b in Live().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
            // Fixed steps are 0.02 s long. At 1/60 s a frame, the first frame runs none (0.0167 <
            // 0.02), the second runs one and keeps 0.0133, and so on, so five frames in six run
            // one.
            for (fixedTime += dt; fixedTime >= 0.02f - 1e-5f; fixedTime -= 0.02f)
            {
                Time.deltaTime = 0.02f;
                Send("FixedUpdate");
                Step(0.02f);
            }
            Time.deltaTime = dt;
            Send("Update");
            Advance(routines);
            Advance(invokes);
            Send("LateUpdate");
            gui.Clear();
            Send("OnGUI");
            Flush();
            if (pending >= 0) { int level = pending; pending = -1; Load(level); }
        }

        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
        }

        static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Send(string method) { foreach (var b in Live()) if (b.enabled && b.started) Call(b, method); }

        static void Send(GameObject g, string method, object arg) { foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, method, arg); }

        /// <summary>Calls a script's method by name; an exception is logged and the frame goes on, as in Unity.</summary>
        internal static object Call(object target, string name, object arg = null)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                for (var t = key.Item1; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    methods[key] = m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
            try { return m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message); return null; }
        }

        internal static Coroutine Run(List<Routine> list, MonoBehaviour owner, IEnumerator it)
        {
            var r = new Routine { owner = owner, it = it };
            if (it != null && Resume(r)) list.Add(r);
            return new Coroutine();
        }

        static bool Resume(Routine r)
        {
            r.frame = frame;
            try
            {
                if (!r.it.MoveNext()) return false;
            }
            catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); return false; }
            r.until = r.it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            return true;
        }

        static void Advance(List<Routine> list)
        {
            foreach (var r in list.ToList())
                if (r.owner.destroyed || (r.frame < frame && Time.time >= r.until - 1e-5f && !Resume(r))) list.Remove(r);
        }

        static void Flush()
        {
            foreach (var o in doomed.ToList())
                if (o is GameObject g) Kill(g);
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            doomed.Clear();
        }

        static void Kill(GameObject g)
        {
            foreach (var c in g.transform.children.ToList()) Kill(c.gameObject);
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            g.transform.parent = null;
            objects.Remove(g);
        }

        internal static IEnumerable<BoxCollider2D> Colliders() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.enabled);

        /// <summary>Gravity and forces move the bodies; a body is pushed out of a solid collider that
        /// has no body; then the trigger and collision messages go to both objects.</summary>
        static void Step(float dt)
        {
            foreach (var rb in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
            {
                // Velocity changes only by gravity and forces, with no drag or rotation, and every
                // body is a box aligned with the axes.
                rb.velocity += (Physics2D.gravity * rb.gravityScale + rb.force / rb.mass) * dt;
                rb.force = Vector2.zero;
                rb.transform.position += (Vector3)(rb.velocity * dt);
            }
            var cols = Colliders().ToList();
            var nowTouching = new HashSet<(Collider2D, Collider2D)>();
            var nowTriggered = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    BoxCollider2D a = cols[i], b = cols[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null) continue;
                    Vector2 pa = a.transform.position, pb = b.transform.position;
                    float dx = (a.size.x + b.size.x) / 2 - Math.Abs(pa.x - pb.x), dy = (a.size.y + b.size.y) / 2 - Math.Abs(pa.y - pb.y);
                    if (dx <= 0 || dy <= 0) continue;
                    var pair = (a, b);
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (!triggered.Contains(pair)) { Send(a.gameObject, "OnTriggerEnter2D", b); Send(b.gameObject, "OnTriggerEnter2D", a); }
                        // This stub never sends OnTriggerExit2D, while Unity sends it when a
                        // trigger overlap ends.
                        nowTriggered.Add(pair);
                        continue;
                    }
                    // The normal each object is told of points out of the other's surface, toward it.
                    var n = dx < dy ? new Vector2(pa.x >= pb.x ? 1 : -1, 0) : new Vector2(0, pa.y >= pb.y ? 1 : -1);
                    // Only a body against a collider without a body is pushed apart; two
                    // overlapping bodies stay overlapped here, while Unity separates both.
                    if (ra == null || rb == null)
                    {
                        var body = ra ?? rb;
                        var away = ra != null ? n : n * -1;
                        body.transform.position += (Vector3)(away * (dx < dy ? dx : dy));
                        float into = body.velocity.x * away.x + body.velocity.y * away.y;
                        if (into < 0) body.velocity -= away * into;
                    }
                    string message = touching.Contains(pair) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                    Send(a.gameObject, message, new Collision2D(b, n));
                    Send(b.gameObject, message, new Collision2D(a, n * -1));
                    nowTouching.Add(pair);
                }
            foreach (var (a, b) in touching.Where(p => !nowTouching.Contains(p) && p.Item1 && p.Item2))
            {
                // Exit messages in this stub carry one contact with a zero normal, while Unity's
                // exit collision has no contacts.
                Send(a.gameObject, "OnCollisionExit2D", new Collision2D(b, Vector2.zero));
                Send(b.gameObject, "OnCollisionExit2D", new Collision2D(a, Vector2.zero));
            }
            touching = nowTouching;
            triggered = nowTriggered;
        }
    }
}
