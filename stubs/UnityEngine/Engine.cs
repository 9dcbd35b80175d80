// Stand-in for the Unity engine (not Unity's code): the frame loop, messages, scenes and time.
// The host (example/) builds the scenes in code and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        public const float step = 0.02f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static List<GameObject> objects = new List<GameObject>();
        public static readonly List<(double due, Object obj)> destroys = new List<(double, Object)>();
        public static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        public static string sceneName;
        public static double time, levelTime;
        public static int frame;
        static bool loading;
        static string pending;
        static AsyncOperation pendingOperation;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // One frame: Start, the host's input (a click, a contact), FixedUpdate and the physics step
        // (not while timeScale is 0), Update, coroutines, then delayed destroys and a pending
        // scene switch.
        public static void Frame(Action input = null)
        {
            frame++;
            time += Time.deltaTime;
            levelTime += Time.deltaTime;
            Broadcast(null);
            input?.Invoke();
            // FixedUpdate and the physics step run exactly once per frame here; Unity may run none
            // or several fixed steps in one frame.
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                foreach (Rigidbody2D body in Live<Rigidbody2D>())
                {
                    body.velocity = new Vector2(body.velocity.x + body.force.x * step, body.velocity.y + body.force.y * step);
                    body.force = Vector2.zero;
                    body.transform.position += new Vector3(body.velocity.x, body.velocity.y) * Time.deltaTime;
                }
            }
            Broadcast(null);
            Broadcast("Update");
            RunCoroutines();
            foreach (var item in destroys.Where(d => d.due <= time + 1e-4).ToList())
            {
                destroys.Remove(item);
                Remove(item.obj);
            }
            keys.Clear();
            if (pending != null && (pendingOperation == null || pendingOperation.allowSceneActivation && pendingOperation.frame < frame))
            {
                string name = pending;
                if (pendingOperation != null)
                {
                    pendingOperation.isDone = true;
                }
                Load(name);
            }
        }

        public static IEnumerable<T> Live<T>() => objects.Where(o => o.Live).SelectMany(o => o.components.OfType<T>()).ToList();

        // Every active script gets Awake and Start once, then the message (none: only those two).
        static void Broadcast(string message)
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
            {
                if (!script.destroyed && script.gameObject.Live)
                {
                    Wake(script);
                    if (!script.started)
                    {
                        script.started = true;
                        Send(script, "Start");
                    }
                    if (message != null)
                    {
                        Send(script, message);
                    }
                }
            }
        }

        static void Wake(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Send(script, "Awake");
            }
        }

        public static void WakeTree(GameObject root)
        {
            if (!loading && root.Live)
            {
                root.components.OfType<MonoBehaviour>().ToList().ForEach(Wake);
                root.children.ToList().ForEach(WakeTree);
            }
        }

        // Calls a message found by name, private or not; an exception is logged, as Unity does.
        public static void Send(Component target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        static void RunCoroutines()
        {
            foreach (var item in coroutines.ToList())
            {
                if (item.owner.destroyed || !item.owner.gameObject.inScene)
                {
                    coroutines.Remove(item);
                }
                else if (item.frame < frame && !(item.routine.Current is AsyncOperation operation && !operation.isDone) && !item.routine.MoveNext())
                {
                    coroutines.Remove(item);
                }
            }
        }

        static void Remove(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.parent = null;
                Unmake(gameObject);
            }
            else if (obj is Component component && !component.destroyed)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
        }

        static void Unmake(GameObject gameObject)
        {
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            objects.Remove(gameObject);
            gameObject.children.ForEach(Unmake);
        }

        // Takes a host-made object out of the scene, so that it serves as a prefab.
        public static GameObject Prefab(GameObject gameObject)
        {
            gameObject.inScene = false;
            objects.Remove(gameObject);
            gameObject.children.ForEach(c => Prefab(c));
            return gameObject;
        }

        // Deep copy: fields that point inside the original point at the copy.
        public static GameObject Copy(GameObject original, GameObject parent)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool wasLoading = loading;
            loading = true;
            GameObject copy = Clone(original, map);
            copy.name = original.name + "(Clone)";
            copy.transform.parent = parent?.transform;
            foreach (var pair in map.Where(p => p.Key is Component))
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value != null && map.TryGetValue(value, out object mapped) ? mapped : value);
                    }
                }
            }
            loading = wasLoading;
            WakeTree(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components.Skip(1))
            {
                map[component] = copy.AddComponent(component.GetType());
            }
            foreach (GameObject child in original.children)
            {
                Clone(child, map).transform.parent = copy.transform;
            }
            return copy;
        }

        public static void LoadScene(string name, AsyncOperation operation)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: not found");
                return;
            }
            pending = name;
            pendingOperation = operation;
            if (operation != null)
            {
                operation.frame = frame;
            }
        }

        // The old scene's objects go; statics and PlayerPrefs stay.
        static void Load(string name)
        {
            objects.ToList().ForEach(Unmake);
            objects = new List<GameObject>();
            destroys.Clear();
            coroutines.Clear();
            pending = null;
            pendingOperation = null;
            sceneName = name;
            levelTime = 0;
            loading = true;
            scenes[name]();
            loading = false;
            objects.ToList().ForEach(WakeTree);
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        /// <summary>
        /// Each frame advances game time by exactly 0.02 s times timeScale, so 50 frames make one
        /// second at timeScale 1; in Unity, deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => Engine.step * timeScale;
        public static float time => (float)Engine.time;
        public static float timeSinceLevelLoad => (float)Engine.levelTime;
    }

    public class AsyncOperation
    {
        internal int frame;
        public bool allowSceneActivation { get; set; } = true;
        public virtual bool isDone { get; internal set; }
        // The load itself is instant here: progress stands at 0.9 until the switch.
        public float progress => isDone ? 1 : 0.9f;
    }
}

namespace UnityEngine.SceneManagement
{
    // The switch happens at the end of the frame; an async one a frame later, once allowed.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName, null);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation();
            Engine.LoadScene(sceneName, operation);
            return operation;
        }
    }
}
