// Stand-in for the Unity engine: only the members this project calls.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    // The stand-in's own class: the host and the tests load scenes and run frames with it.
    public static class Engine
    {
        static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly string[] layerNames = new string[32];
        internal static int frame;
        static string pendingLoad;

        static Engine() => layerNames[0] = "Default";

        public static bool QuitRequested { get; internal set; }

        public static string SceneName { get; private set; } = "";

        public static void Reset()
        {
            ClearScene();
            scenes.Clear();
            Resources.Clear();
            System.Array.Clear(layerNames);
            layerNames[0] = "Default";
            Physics2D.ResetSettings();
            Time.ResetClock();
            Input.ResetInput();
            SystemInfo.supportsGyroscope = false;
            PlayerPrefs.Detach();
            QuitRequested = false;
            SceneName = "";
            pendingLoad = null;
            frame = 0;
        }

        public static void RegisterScene(string name, System.Action builder) => scenes[name] = builder;

        // At once: the running scene is destroyed, the builder runs, then Awake in creation order.
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out System.Action builder))
            {
                throw new System.ArgumentException("No scene registered as '" + name + "'.");
            }
            ClearScene();
            SceneName = name;
            builder();
            AwakeObjects(objects.ToArray());
        }

        // One frame: time, pending Awakes and Starts, contacts, Updates, coroutines, destruction, scene load.
        public static void Step(float realSeconds)
        {
            frame++;
            Time.Advance(realSeconds);
            RunPending();
            // Contacts are updated once per frame here, while Unity steps 2D physics on its fixed
            // timestep, zero or more times a frame.
            Physics2D.UpdateContacts();
            foreach (MonoBehaviour mb in Behaviours(objects))
            {
                if (mb.started && mb.enabled && Live(mb))
                {
                    Call(mb, Lifecycle.Of(mb.GetType()).update, null);
                }
            }
            RunCoroutines();
            foreach (Object o in pendingDestroy.ToArray())
            {
                DestroyNow(o);
            }
            pendingDestroy.Clear();
            if (pendingLoad != null)
            {
                string next = pendingLoad;
                pendingLoad = null;
                LoadScene(next);
            }
        }

        public static void SetLayerName(int layer, string name) => layerNames[layer] = name;

        public static List<GameObject> SceneObjects() => objects.FindAll(go => !go.destroyed);

        internal static void QueueLoad(string name) => pendingLoad = name;

        internal static void Join(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        internal static void SetInScene(GameObject go, bool inScene)
        {
            if (go.inScene != inScene)
            {
                go.inScene = inScene;
                if (inScene)
                {
                    objects.Add(go);
                }
                else
                {
                    objects.Remove(go);
                }
            }
            foreach (Transform child in go.transform.children)
            {
                SetInScene(child.gameObject, inScene);
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!pendingDestroy.Contains(obj))
            {
                pendingDestroy.Add(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.transform.parentT != null)
                {
                    go.transform.parentT.children.Remove(go.transform);
                }
                DestroyTree(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                // A Transform goes only with its GameObject.
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void DestroyTree(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                DestroyTree(child.gameObject);
            }
            objects.Remove(go);
        }

        // Every object of the running scene goes, with no callbacks; assets stay.
        static void ClearScene()
        {
            foreach (GameObject go in objects.ToArray())
            {
                DestroyTree(go);
            }
            objects.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            Physics2D.ClearContacts();
        }

        // The MonoBehaviours of these objects, listed before any is called (callbacks change the scene).
        internal static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> list)
        {
            return list.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static bool Live(MonoBehaviour mb)
        {
            GameObject go = mb.gameObject;
            return !mb.destroyed && !go.destroyed && go.inScene && go.activeInHierarchy;
        }

        // Awake, once, for the MonoBehaviours of active scene objects; true if any was called.
        internal static bool AwakeObjects(IEnumerable<GameObject> list)
        {
            bool any = false;
            foreach (MonoBehaviour mb in Behaviours(list))
            {
                if (!mb.awoken && Live(mb))
                {
                    mb.awoken = true;
                    any = true;
                    Call(mb, Lifecycle.Of(mb.GetType()).awake, null);
                }
            }
            return any;
        }

        // Pending Awakes, then pending Starts, until none is left (they may create objects).
        static void RunPending()
        {
            bool again = true;
            while (again)
            {
                GameObject[] list = objects.ToArray();
                again = AwakeObjects(list);
                foreach (MonoBehaviour mb in Behaviours(list))
                {
                    if (mb.awoken && !mb.started && mb.enabled && Live(mb))
                    {
                        mb.started = true;
                        again = true;
                        Call(mb, Lifecycle.Of(mb.GetType()).start, null);
                    }
                }
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                // Ended with its MonoBehaviour; skipped while its object is inactive.
                c.done |= c.owner.destroyed || c.owner.gameObject.destroyed;
                if (!c.done && Live(c.owner) && frame >= c.resumeFrame && Time.exactTime >= c.resumeTime)
                {
                    c.Advance();
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        // A callback that throws is reported and the frame goes on, as in Unity.
        internal static void Call(MonoBehaviour mb, MethodInfo method, object arg)
        {
            if (method == null || mb.destroyed)
            {
                return;
            }
            try
            {
                method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null);
            }
            catch (System.Exception e)
            {
                Report(e, mb.GetType().Name + "." + method.Name);
            }
        }

        internal static void Report(System.Exception e, string where)
        {
            // The stack trace stops where the engine's reflective call begins.
            string text = e.ToString();
            Match cut = Regex.Match(text, @"\s+at (InvokeStub_|System\.Reflection\.)");
            System.Console.Error.WriteLine("exception in " + where + ": " + (cut.Success ? text.Substring(0, cut.Index) : text));
        }
    }

    // The magic methods of a MonoBehaviour type: the nearest declaration, private or public, walking up its bases.
    sealed class Lifecycle
    {
        static readonly Dictionary<System.Type, Lifecycle> cache = new Dictionary<System.Type, Lifecycle>();

        /// <summary>
        /// Only these seven messages are ever looked up, so OnEnable, OnDisable, OnDestroy,
        /// LateUpdate and FixedUpdate are never called here, unlike in Unity.
        /// </summary>
        internal MethodInfo awake, start, update, triggerEnter, triggerExit, collisionEnter, collisionExit;

        internal static Lifecycle Of(System.Type type)
        {
            if (!cache.TryGetValue(type, out Lifecycle lc))
            {
                lc = new Lifecycle
                {
                    awake = Find(type, "Awake", null),
                    start = Find(type, "Start", null),
                    update = Find(type, "Update", null),
                    triggerEnter = Find(type, "OnTriggerEnter2D", typeof(Collider2D)),
                    triggerExit = Find(type, "OnTriggerExit2D", typeof(Collider2D)),
                    collisionEnter = Find(type, "OnCollisionEnter2D", typeof(Collision2D)),
                    collisionExit = Find(type, "OnCollisionExit2D", typeof(Collision2D)),
                };
                cache[type] = lc;
            }
            return lc;
        }

        static MethodInfo Find(System.Type type, string name, System.Type arg)
        {
            System.Type[] args = arg == null ? System.Type.EmptyTypes : new[] { arg };
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (System.Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, flags, null, args, null);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }
    }

    public static class Application
    {
        // Loads at the end of the frame.
        public static void LoadLevel(string name) => Engine.QueueLoad(name);

        /// <summary>
        /// This only sets a flag, which Host checks after each command and each frame of a wait.
        /// Unity's Quit closes the player itself and is ignored in the editor.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, while Unity sends it to its console and player log.
        /// </summary>
        public static void Log(object message) => System.Console.WriteLine(message);

        // Nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }
}
