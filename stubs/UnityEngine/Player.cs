// Stand-in for Unity's player loop; not the real engine. All of it is the host's: the example
// builds scenes, steps frames and resets the engine through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Player
    {
        public const float frameTime = 0.02f;

        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        internal static long frame;

        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Every live object of the scene (kept ones included), parents before children.</summary>
        internal static List<GameObject> Objects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray()) Collect(root, all);
            return all;
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            if (go.destroyed) return;
            all.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, all);
        }

        /// <summary>Components of type T on active objects of the scene.</summary>
        internal static List<T> Active<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Objects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is T t) found.Add(t);
                }
            }
            return found;
        }

        internal static bool Safe(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
                return false;
            }
        }

        static void Call(Component c, string method)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
            {
                m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                methods[(type, method)] = m;
            }
            if (m != null) Safe(() => m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null));
        }

        /// <summary>Awake for each component not yet awoken under an active object of the scene.</summary>
        internal static void Awaken(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c.awoken || c.destroyed) continue;
                c.awoken = true;
                Call(c, "Awake");
            }
            foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
        }

        /// <summary>One frame: Start, Update, coroutines, then destroys and a scene load.</summary>
        internal static void Frame()
        {
            frame++;
            // Every frame advances time by exactly frameTime, unlike Unity, where deltaTime
            // follows the real time elapsed.
            Time.time = frame * frameTime;
            Time.deltaTime = frameTime;
            List<MonoBehaviour> behaviours = Active<MonoBehaviour>();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started && b.enabled && b.awoken && !b.destroyed)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                // Only Start and Update are called; Unity's FixedUpdate, LateUpdate and OnEnable
                // get no call in this loop.
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (Time.time >= c.resumeAt - 0.0005f) c.Resume();
            }
            coroutines.RemoveAll(c => c.done);
            EndOfFrame();
            Input.EndFrame();
        }

        internal static void EndOfFrame()
        {
            DestroyQueued();
            if (SceneManagement.SceneManager.pending >= 0) SceneManagement.SceneManager.Load();
            DestroyQueued();
        }

        static void DestroyQueued()
        {
            foreach (Object o in toDestroy.ToArray())
            {
                if (o.destroyed) continue;
                if (o is GameObject go)
                {
                    Transform parent = go.transform.parent;
                    if (parent != null) parent.children.Remove(go.transform);
                    roots.Remove(go);
                    // No OnDisable or OnDestroy message reaches the destroyed components here,
                    // whereas Unity sends them to components of objects that had been active.
                    MarkDestroyed(go);
                }
                else if (o is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
                else o.destroyed = true;
            }
            toDestroy.Clear();
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>Destroys every object of the scene, the kept ones too, and rewinds time and input.</summary>
        internal static void Reset()
        {
            toDestroy.AddRange(roots);
            DestroyQueued();
            coroutines.Clear();
            SceneManagement.SceneManager.pending = -1;
            frame = 0;
            Time.time = 0f;
            Application.quitRequested = false;
            Input.Release();
        }

        /// <summary>Unity's serializer leaves no serialized string, list, array or [Serializable] class null.</summary>
        internal static void FillDefaults(object obj)
        {
            for (Type t = obj.GetType(); t != null && t.Assembly != typeof(Player).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    if (f.GetValue(obj) != null) continue;
                    Type ft = f.FieldType;
                    object value = null;
                    if (ft == typeof(string)) value = "";
                    else if (ft.IsArray) value = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(ft);
                    else if (ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && !ft.IsGenericType && !typeof(Object).IsAssignableFrom(ft))
                    {
                        value = Activator.CreateInstance(ft);
                        FillDefaults(value);
                    }
                    if (value != null) f.SetValue(obj, value);
                }
            }
        }
    }
}
