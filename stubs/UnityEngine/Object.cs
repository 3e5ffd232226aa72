// Stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour, ScriptableObject,
// coroutines); not the real engine. Only the members the game, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 660, 661
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }
        public HideFlags hideFlags { get; set; }

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        // Unity's "fake null": a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(b, null)) return !Alive(a);
            if (ReferenceEquals(a, null)) return !Alive(b);
            return false;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        /// <summary>Done at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Player.toDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.keep = true;
        }

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Copy(original, null);
            Player.Awaken(copy);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Player.Awaken(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            // The copy keeps the original's name, unlike Unity's Instantiate, which appends
            // "(Clone)" to it.
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.selfActive = original.selfActive;
            if (parent != null) copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone is shallow: lists, arrays and objects in fields stay shared with
                // the original, and references into the original hierarchy still point there,
                // whereas Unity copies serialized data and remaps such references to the clones.
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool keep;
        internal bool asset;

        public string tag = "Untagged";
        public Transform transform { get; }

        // The host's: a scene object (a root until given a parent).
        public GameObject(string name) : this(name, false)
        {
        }

        // The host's: with asset true, a prefab kept out of the scene.
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!asset) Player.roots.Add(this);
        }

        public bool activeSelf
        {
            get { return selfActive; }
        }

        public bool activeInHierarchy
        {
            get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool inScene
        {
            get { return !destroyed && !transform.root.gameObject.asset; }
        }

        /// <summary>An active object of the scene by name, else null.</summary>
        public static GameObject Find(string name)
        {
            return Player.Objects().Find(o => o.name == name && o.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            selfActive = value;
            // Only Awake runs here; Unity also calls OnEnable or OnDisable when the active state
            // changes.
            Player.Awaken(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return default(T);
        }

        // The host's.
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            Player.FillDefaults(c);
            components.Add(c);
            Player.Awaken(this);
            return c;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Player.coroutines.Add(c);
            c.Resume();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.done = true;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            T so = new T();
            Player.FillDefaults(so);
            return so;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal float resumeAt;

        /// <summary>Runs up to the next yield, then waits for its seconds of game time or a frame.</summary>
        internal void Resume()
        {
            if (!Player.Safe(() => done = !routine.MoveNext())) done = true;
            if (done) return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // Any yield other than WaitForSeconds, a yielded IEnumerator or Coroutine included,
            // waits just one frame, unlike Unity, which waits for such a nested routine to finish.
            resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
        }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
