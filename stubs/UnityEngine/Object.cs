// Stand-in for the Unity engine (not the engine's code): objects, components and behaviours,
// with only the members the game's scripts call, so they run headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal int id = ++count;
        internal bool destroyed;
        public string name;

        // A destroyed object compares equal to null and converts to false.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (a || b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        internal Object clone()
        {
            var o = (Object)MemberwiseClone();
            o.id = ++count;
            return o;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject original works here; any other Object fails this cast, while Unity
            // copies a component's whole object and returns the copy's matching component.
            GameObject copy = ((GameObject)(Object)original).copy(map);
            copy.name += "(Clone)";
            // The copy is always made active, unlike Unity, where a copy of an inactive object
            // stays inactive.
            copy.activeSelf = true;
            // References to the original's own objects and components point at the copy's.
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (!Engine.loading) Engine.awaken(copy);
            return (T)(Object)copy;
        }

        // At the end of the frame, or once t seconds of game time have passed.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj) Engine.destroys.Add((obj, Time.time + t));
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public GameObject gameObject => this;
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        // A prefab only serves as an original for Instantiate: it gets no messages and is never found.
        internal bool prefab;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
            foreach (var t in types.Where(t => t != typeof(RectTransform))) add(t);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);

        internal bool live
        {
            get
            {
                var t = transform;
                while (t.parentT != null) t = t.parentT;
                return !destroyed && !t.gameObject.prefab;
            }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (Engine.loading || !live) return;
            if (!was && activeInHierarchy) Engine.awaken(this);
            if (was && !activeInHierarchy) Engine.disable(this);
        }

        public T AddComponent<T>() where T : Component => (T)add(typeof(T));

        internal Component add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            // As the engine's serializer does, public lists start empty rather than null.
            foreach (var f in type.GetFields().Where(f => f.FieldType.IsGenericType && f.GetValue(c) == null))
                f.SetValue(c, Activator.CreateInstance(f.FieldType));
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && !Engine.loading && live && activeInHierarchy) Engine.wake(mb);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            foreach (var child in transform.children.Where(c => c.gameObject.activeSelf))
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public static GameObject Find(string name) => Engine.live().FirstOrDefault(o => o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.live().Where(o => o.tag == tag).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => Engine.live().FirstOrDefault(o => o.tag == tag);

        internal GameObject copy(Dictionary<Object, Object> map)
        {
            var c = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = c;
            c.components.Clear();
            foreach (var k in components)
            {
                var n = (Component)k.clone();
                n.gameObject = c;
                if (n is MonoBehaviour mb) mb.awoken = mb.started = false;
                c.components.Add(n);
                map[k] = n;
            }
            c.transform = (Transform)map[transform];
            c.transform.parentT = null;
            c.transform.children = new List<Transform>();
            foreach (var child in transform.children)
            {
                var n = child.gameObject.copy(map);
                n.transform.parentT = c.transform;
                c.transform.children.Add(n.transform);
            }
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it calls no OnEnable or OnDisable, while in Unity a MonoBehaviour
        /// gets those when this changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs to the first yield at once; the rest runs after the frame's updates.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.resume(c);
            return c;
        }

        public void StopCoroutine(string methodName) =>
            Engine.coroutines.RemoveAll(c => c.owner == this && c.routine.GetType().Name.StartsWith("<" + methodName + ">"));

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
