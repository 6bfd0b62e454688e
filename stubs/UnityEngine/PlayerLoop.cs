// Stand-in for the Unity engine's player loop, which can't be had here: the part of the engine that
// loads scenes and calls the scripts' messages. The scripts never call it; the start and the tests
// do. Scenes are registered by index and name, each with a builder that makes its objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        // What the host is told: "load INDEX NAME", "open URL", "quit".
        public static Action<string> Report = Console.WriteLine;
        public static bool running;
        public static int loadedLevel;
        // What the last frame drew, in order.
        public static readonly List<Drawn> drawn = new List<Drawn>();

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Vector2> clicks = new List<Vector2>();
        internal static string sceneName;
        internal static int? pending;
        internal static bool quitting;
        internal static readonly Dictionary<string, int> sceneIndex = new Dictionary<string, int>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static float frameTime;

        public static void AddScene(int index, string name, Action build)
        {
            scenes[index] = (name, build);
            sceneIndex[name] = index;
        }

        // Sets the screen and frame time, reads the saved preferences and loads scene 0.
        public static void Start(int width, int height, float frameSeconds)
        {
            Screen.width = width;
            Screen.height = height;
            frameTime = frameSeconds;
            Time.time = 0;
            Time.timeScale = 1;
            PlayerPrefs.Load();
            running = true;
            quitting = false;
            Load(0);
        }

        // Takes a prefab out of the scene: it stays an asset to be cloned.
        public static GameObject Asset(GameObject prefab)
        {
            scene.RemoveAll(o => Under(o.transform, prefab.transform));
            return prefab;
        }

        static bool Under(Transform transform, Transform root) => transform != null && (transform == root || Under(transform.parent, root));

        // The physics' part: tells A's scripts that A collided with B.
        public static void Collide(GameObject a, GameObject b)
        {
            foreach (Component component in a.components.ToList())
                Send(component, "OnCollisionEnter", new Collision { gameObject = b });
        }

        static void Load(int index)
        {
            pending = null;
            coroutines.Clear();
            drawn.Clear();
            scene = new List<GameObject>();
            loadedLevel = index;
            sceneName = scenes[index].name;
            scenes[index].build();
            foreach (GameObject root in scene.Where(o => o.transform.parent == null).ToList())
                Awake(root);
            Report($"load {index} {sceneName}");
        }

        internal static void Awake(GameObject gameObject)
        {
            foreach (Component component in gameObject.components.ToList())
                Send(component, "Awake");
            foreach (Transform child in gameObject.transform.children.ToList())
                Awake(child.gameObject);
        }

        // One frame: time, touches, coroutines, Start, Update, OnRenderImage, OnGUI, on active
        // objects only; then a pending LoadLevel or Quit.
        public static void Frame(Touch[] touches, bool escape)
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.touches = touches;
            Input.escape = escape;
            clicks = touches.Where(t => t.phase == TouchPhase.Ended)
                .Select(t => new Vector2(t.position.x, Screen.height - t.position.y)).ToList();

            foreach ((MonoBehaviour owner, IEnumerator routine) in coroutines.ToList())
            {
                if (!owner.gameObject.activeInHierarchy)
                    continue;
                if (routine.Current is WWW download)
                    _ = download.text; // waits until it is done
                if (!routine.MoveNext())
                    coroutines.Remove((owner, routine));
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                if (Send(behaviour, "Start") is IEnumerator routine && routine.MoveNext())
                    coroutines.Add((behaviour, routine));
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                Send(behaviour, "Update");
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                Send(behaviour, "OnRenderImage", new RenderTexture(), new RenderTexture());
            drawn.Clear();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                GUI.backgroundColor = Color.white;
                Send(behaviour, "OnGUI");
            }

            if (quitting)
            {
                running = false;
                Report("quit");
            }
            else if (pending is int index)
                Load(index);
        }

        // The scene's scripts, each checked for being active when its turn comes.
        static IEnumerable<MonoBehaviour> Behaviours() =>
            scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList().Where(b => b.gameObject.activeInHierarchy);

        // The scripts' messages are private methods found by name, as Unity does.
        static object Send(Component component, string message, params object[] args) =>
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, args);
    }
}
