// Stands in for the Unity engine, which can't be had here: the object model the game's scripts use
// (objects, components, behaviours, transforms), written from their callers.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { if (obj) Engine.doomed.Add(obj); }

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;

        /// <summary>Copies the object with its children and components; references inside the copy
        /// point at the copy, as in Unity. The copy wakes at once.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy((original as Component)?.gameObject ?? (GameObject)original, null, map);
            copy.name += "(Clone)";
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out var w)) f.SetValue(c, w);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var g in map.Values.OfType<GameObject>())
                foreach (var c in g.components.ToList()) Engine.Wake(c);
            return original is Component oc ? map[oc] : copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            Transform from = source.transform, to = go.transform;
            to.parent = parent;
            to.position = from.position;
            to.localScale = from.localScale;
            to.rotation = from.rotation;
            map[source] = go;
            map[from] = to;
            foreach (var c in source.components.Skip(1))
            {
                // MemberwiseClone leaves lists and arrays in the copy shared with the original,
                // while Unity gives a clone its own copies of serialized collections.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = go;
                k.Copied();
                go.components.Add(k);
                map[c] = k;
            }
            foreach (var child in from.children) Copy(child.gameObject, to, map);
            return go;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This stub only sets the flag; Unity also sends OnEnable or OnDisable to the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (!Engine.loading) Engine.Wake(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Inactive children are searched here too, while Unity's GetComponentInChildren without
        /// includeInactive skips inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            var c = GetComponent<T>();
            foreach (var child in transform.children)
                if (c == null) c = child.GetComponentInChildren<T>();
            return c;
        }

        internal virtual void Copied() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(Engine.routines, this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Run(Engine.invokes, this, Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Call(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : System.Attribute { }

    /// <summary>Children keep their place relative to the parent when it moves.</summary>
    public class Transform : Component
    {
        Vector3 pos;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => pos;
            set { var d = value - pos; pos = value; foreach (var c in children) c.position += d; }
        }

        public Transform parent
        {
            get => up;
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }

        /// <summary>
        /// Only direct children are matched by exact name; Unity's Find also follows
        /// slash-separated paths such as "a/b".
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
    }
}
