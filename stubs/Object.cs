// Stand-in for Unity's Object/GameObject/Component/Behaviour/MonoBehaviour: the object model and its lifecycle hooks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>
        /// Takes effect at once here, where Unity defers destruction to the end of the frame.
        /// Destroying a Transform is silently ignored, where Unity logs an error.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.transform.Detach();
                go.MarkDestroyed();
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.gameObject?.components.Remove(c);
                c.destroyed = true;
            }
            else if (!(obj is Component))
            {
                obj.destroyed = true;
            }
        }

        public static GameObject Instantiate(GameObject original) => Instantiate(original, null, true);

        public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
        {
            GameObject copy = original.Copy();
            copy.name = original.name + "(Clone)";
            Transform t = copy.transform;
            t.localPosition = original.transform.position;
            t.localScale = original.transform.lossyScale;
            Host.roots.Add(copy);
            t.SetParent(parent, worldPositionStays);
            if (!worldPositionStays)
            {
                t.localPosition = original.transform.localPosition;
                t.localScale = original.transform.localScale;
            }
            GameObject.AwakeTree(copy);
            return copy;
        }

        /// <summary>
        /// Marks the root of whatever object is passed in, where Unity warns that it works only for
        /// root objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.dontDestroyOnLoad = true;
            }
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        bool active = true;

        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool asRoot)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity's new GameObject gets a plain
            // Transform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            if (asRoot)
            {
                Host.roots.Add(this);
            }
        }

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Turning an object off calls no component here, where Unity sends OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            if (destroyed || active == value)
            {
                return;
            }
            active = value;
            AwakeTree(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Tree(this, includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();

        public T AddComponent<T>() where T : Component => (T)Attach(Activator.CreateInstance<T>());

        public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Host.all.Add(c);
            if (activeInHierarchy)
            {
                Host.Awake(c);
            }
            return c;
        }

        /// <summary>
        /// Compares plain names, so a name with slashes never matches, where Unity's Find walks it
        /// as a path.
        /// </summary>
        public static GameObject Find(string name) =>
            Host.roots.ToArray().SelectMany(r => Tree(r, false)).FirstOrDefault(g => g.name == name);

        /// <summary>
        /// A message that no component handles passes silently here, where Unity's default requires
        /// a receiver and logs an error.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
            {
                if (!c.destroyed && Host.FindMethod(c.GetType(), methodName) != null)
                {
                    Host.Call(c, methodName);
                }
            }
        }

        // The object and its descendants, depth first over snapshots; inactive branches are skipped unless asked for.
        static IEnumerable<GameObject> Tree(GameObject go, bool includeInactive)
        {
            if (includeInactive || go.activeInHierarchy)
            {
                yield return go;
                foreach (Transform child in go.transform.children.ToArray())
                {
                    foreach (GameObject g in Tree(child.gameObject, includeInactive))
                    {
                        yield return g;
                    }
                }
            }
        }

        internal static void AwakeTree(GameObject go)
        {
            foreach (GameObject g in Tree(go, false))
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (!c.awoken && !c.destroyed && g.activeInHierarchy)
                    {
                        Host.Awake(c);
                    }
                }
            }
        }

        internal void MarkDestroyed()
        {
            foreach (GameObject g in Tree(this, true))
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
        }

        internal GameObject Copy()
        {
            var copy = new GameObject(name, false) { active = active };
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component cc = c.Clone();
                cc.gameObject = copy;
                copy.components.Add(cc);
                if (cc is Transform t)
                {
                    copy.transform = t;
                    t.children = new List<Transform>();
                    t.parentT = null;
                }
                else
                {
                    Host.all.Add(cc);
                }
            }
            foreach (Transform child in transform.children)
            {
                Transform ct = child.gameObject.Copy().transform;
                ct.parentT = copy.transform;
                copy.transform.children.Add(ct);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject?.transform;

        public override string name
        {
            get { return gameObject?.name; }
            set { if (gameObject != null) gameObject.name = value; }
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        /// <summary>
        /// A shallow copy, so lists and other reference fields are shared with the original, where
        /// Unity's Instantiate copies serialized lists.
        /// </summary>
        internal virtual Component Clone()
        {
            var c = (Component)MemberwiseClone();
            c.awoken = false;
            c.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            if (co.Step())
            {
                Host.coroutines.Add(co);
            }
            return co;
        }

        public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Pending(this, methodName, Host.clock + time));

        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(p => p.target == this && p.method == methodName);
    }
}
