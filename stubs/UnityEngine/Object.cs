// Stand-in for Unity: Object, GameObject, Component, Transform and the MonoBehaviour base.
// Plain C# that keeps Unity's rules the game relies on: the "fake null" of a destroyed object,
// components found by type, a child hierarchy in order, and Instantiate cloning a whole hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] private string m_Name = "";
        public string name { get { return m_Name; } set { m_Name = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            if (!aLive || !bLive) return !aLive && !bLive;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Unlike Unity, where Instantiate also clones a component and returns the copy on the
            // new GameObject, this stub casts the original to GameObject, so passing a component
            // throws an InvalidCastException.
            return (T)(Object)Engine.Clone((GameObject)(Object)original, parent);
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.Live())
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is T) return (T)(Object)c;
            return null;
        }

        public override string ToString() { return name; }
    }

    public class ScriptableObject : Object { }

    public class Sprite : Object { }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true;
        [NonSerialized] internal bool isPrefab;
        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            // A new GameObject gets a RectTransform here, unlike Unity, which gives a plain
            // Transform.
            AddComponentInternal(typeof(RectTransform));
            Engine.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        internal bool inPrefab { get { return isPrefab || transform.parent != null && transform.parent.gameObject.inPrefab; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>For the host: adds a component, as the editor does when a scene is put together.</summary>
        public T AddComponentInternal<T>() where T : Component { return (T)AddComponentInternal(typeof(T)); }

        internal Component AddComponentInternal(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.go = this;
            components.Add(c);
            c.name = name;
            return Engine.InitSerialized(c);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T && !c.destroyed) return (T)(object)c;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (activeInHierarchy)
            {
                T own = GetComponent<T>();
                if (own != null) return own;
            }
            foreach (Transform child in transform)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value && activeInHierarchy) Engine.AwakeTree(this);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        private bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour host;
        internal float wait;
        internal int readyFrame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        private Vector3 m_LocalPosition;
        private Vector3 m_LocalScale = new Vector3(1, 1, 1);
        private Vector3 m_Euler;

        public Transform parent { get { return m_Parent; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Find here matches only the name of a direct child, unlike Unity, whose Transform.Find
        /// also follows a path such as "A/B" down the hierarchy.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }

        public void SetParent(Transform p)
        {
            Vector3 world = position;
            if (m_Parent != null) m_Parent.children.Remove(this);
            m_Parent = p;
            if (p != null) p.children.Add(this);
            position = world;
            if (p != null && go.activeInHierarchy) Engine.AwakeTree(go);
        }

        public void SetSiblingIndex(int index)
        {
            if (m_Parent == null) return;
            var list = m_Parent.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Vector3 position
        {
            // World position here is only the sum of the parents' local positions, unlike Unity,
            // which also applies the parents' rotation and scale.
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        /// <summary>The rotation that Rotate has added up, in degrees.</summary>
        public Vector3 eulerAngles { get { return m_Euler; } }
        /// <summary>
        /// Unlike Unity, which rotates with quaternions and keeps eulerAngles within 0 to 360, this
        /// stub only adds the angles, so they can grow without bound.
        /// </summary>
        public void Rotate(Vector3 euler) { m_Euler = m_Euler + euler; }
        public void Translate(Vector3 translation) { m_LocalPosition = m_LocalPosition + translation; }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform { }

    public class Animator : Behaviour
    {
        /// <summary>The triggers set so far, in order: nothing is animated.</summary>
        [NonSerialized] public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
    }
}
