// Stand-in for the Unity engine's object model (UnityEngine), not Unity: objects, components and
// the lifecycle messages Unity sends them, enough for the game's scripts to run without the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool destroyed { get { return false; } }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        // The scripts destroy whole objects only.
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).destroy();
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool gone;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        internal override bool destroyed { get { return gone; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !gone && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name)
        {
            // Unlike Unity, a name containing '/' is not read as a path through the hierarchy.
            return all.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                foreach (MonoBehaviour b in behavioursInHierarchy())
                {
                    if (value)
                    {
                        b.activate();
                    }
                    else
                    {
                        b.coroutines.Clear();
                        if (b.enabled && b.awoken)
                        {
                            b.send("OnDisable", null);
                        }
                    }
                }
            }
        }

        internal List<MonoBehaviour> behavioursInHierarchy()
        {
            List<MonoBehaviour> list = components.OfType<MonoBehaviour>().ToList();
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.active)
                {
                    list.AddRange(child.gameObject.behavioursInHierarchy());
                }
            }
            return list;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy)
            {
                b.activate();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value)
        {
            // A message no script handles is ignored here, whereas Unity's default logs an error.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                b.send(methodName, value);
            }
        }

        /// <summary>
        /// Takes effect at once and sends no OnDestroy; Unity destroys at the end of the frame and
        /// calls OnDestroy.
        /// </summary>
        internal void destroy()
        {
            if (gone)
            {
                return;
            }
            SetActive(false);
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.destroy();
            }
            transform.SetParent(null);
            gone = true;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        internal override bool destroyed { get { return gameObject == null; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation;
        internal Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            // Only positions are added, with the parent's rotation and scale ignored, whereas
            // Unity applies both.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : new Vector3(value.x - parent.position.x, value.y - parent.position.y, value.z - parent.position.z); }
        }

        // Nothing is rendered, so a rotation is kept as given and not combined with the parent's.
        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy)
                {
                    b.send(value ? "OnEnable" : "OnDisable", null);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal class Coroutine
        {
            public string name;
            public IEnumerator routine;
            public double resumeAt;
            public int frame;
        }

        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal bool awoken;
        internal bool started;

        internal bool running { get { return enabled && awoken && gameObject.activeInHierarchy; } }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void activate()
        {
            if (!awoken)
            {
                awoken = true;
                send("Awake", null);
            }
            if (enabled && gameObject.activeInHierarchy)
            {
                send("OnEnable", null);
            }
        }

        internal object send(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return null;
            }
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            try
            {
                return method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception thrown by a script and goes on with the frame.
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine(methodName, null);
        }

        public void StartCoroutine(string methodName, object value)
        {
            Coroutine c = new Coroutine { name = methodName, routine = (IEnumerator)send(methodName, value) };
            // A missing method starts nothing and logs nothing here; Unity logs an error that the
            // coroutine couldn't be started.
            if (c.routine != null)
            {
                coroutines.Add(c);
                step(c);
            }
        }

        public void StopCoroutine(string methodName)
        {
            coroutines.RemoveAll(c => c.name == methodName);
        }

        internal void step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            // Any value other than WaitForSeconds, a nested IEnumerator included, only waits a
            // frame here; Unity runs a nested routine to its end first.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = Engine.time + (wait == null ? 0 : wait.seconds);
            c.frame = Engine.frameCount;
        }
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    // Nothing is animated; a trigger is only kept, so a test can see it was set.
    public class Animator : Behaviour
    {
        public string lastTrigger;

        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }
    }
}
