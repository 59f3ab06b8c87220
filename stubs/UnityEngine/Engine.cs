// Stand-in for the Unity engine: the frame loop, time, input, sound, camera and the host's calls,
// written from what src/ calls. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's part: runs the frames, takes the input, clears the scene, and tells what
    /// LoadScene and Application.Quit asked for.
    /// </summary>
    public static class Engine
    {
        public const float Step = 0.02f;
        internal const float Epsilon = 1e-4f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Object> doomed = new List<Object>();
        private static readonly List<(float at, Object owner, Action action)> timers = new List<(float, Object, Action)>();
        internal static int frame;
        internal static float clock;

        /// <summary>
        /// The scene that SceneManager.LoadScene asked for, until the host loads it.
        /// </summary>
        public static string sceneToLoad;

        public static bool quitCalled;

        /// <summary>
        /// One frame: the destroys asked for between frames, Awake and Start for new behaviours,
        /// FixedUpdate and triggers (while time runs), Update, coroutines, Invokes, then the destroys
        /// of the frame.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Flush();
            Time.deltaTime = Step * Time.timeScale;
            clock += Time.deltaTime;
            Behaviour[] all = scene.SelectMany(g => g.components.OfType<Behaviour>()).ToArray();
            MonoBehaviour[] scripts = all.OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour script in scripts.Where(s => !s.awoken && s.gameObject.activeInHierarchy))
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.awoken && !s.started && s.enabled && s.gameObject.activeInHierarchy))
            {
                script.started = true;
                Send(script, "Start");
            }
            if (Time.deltaTime > 0f)
            {
                foreach (Behaviour behaviour in all.Where(Running))
                    Send(behaviour, "FixedUpdate");
                Physics.Step();
            }
            foreach (Behaviour behaviour in all.Where(Running))
            {
                Send(behaviour, "Update");
                behaviour.Tick();
            }
            foreach (Coroutine routine in routines.ToArray())
            {
                if (routine.stopped || !routine.owner.Alive || !routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (routine.Due)
                    routine.Step();
            }
            foreach (var timer in timers.Where(t => clock + Epsilon >= t.at).ToArray())
            {
                timers.Remove(timer);
                if (timer.owner is null || timer.owner.Alive)
                    timer.action();
            }
            Flush();
            Input.down.Clear();
            Input.up.Clear();
        }

        /// <summary>
        /// Unloads the scene: every object is destroyed, with its waits and Invokes.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject g in scene.ToArray())
                Remove(g);
            routines.Clear();
            timers.Clear();
            doomed.Clear();
            Physics.Clear();
        }

        /// <summary>
        /// Keeps an object out of the scene, for Instantiate to copy.
        /// </summary>
        public static GameObject Prefab(GameObject prefab)
        {
            scene.Remove(prefab);
            return prefab;
        }

        public static void Hold(KeyCode key)
        {
            if (Input.held.Add(key))
                Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (Input.held.Remove(key))
                Input.up.Add(key);
        }

        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        public static void Seed(int seed) => Random.source = new System.Random(seed);

        internal static void After(float seconds, Object owner, Action action) => timers.Add((clock + seconds, owner, action));

        private static bool Running(Behaviour b) => b.Alive && b.enabled && b.gameObject.activeInHierarchy && !(b is MonoBehaviour m && !m.started);

        /// <summary>
        /// Removes the objects destroyed so far.
        /// </summary>
        private static void Flush()
        {
            foreach (Object obj in doomed.ToArray())
                Remove(obj);
            doomed.Clear();
        }

        private static void Remove(Object obj)
        {
            if (obj.destroyed)
                return;
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                scene.Remove(g);
                foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>())
                    Send(script, "OnDestroy");
            }
        }

        /// <summary>
        /// Calls the named message on a behaviour if it has one, with the argument where the method
        /// takes one. An exception is printed and the game goes on.
        /// </summary>
        internal static void Send(Component target, string message, object argument = null)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        internal static void Report(Exception e) => Console.WriteLine($"{e.GetType().Name}: {e.Message}");
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        None,
        E,
        Mouse0,
        Mouse1
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static void Quit() => Engine.quitCalled = true;
    }

    public class AudioSource : Behaviour
    {
        public float panStereo;

        /// <summary>
        /// Set by Play; there are no clips, so the host says when a sound is over.
        /// </summary>
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        /// <summary>
        /// A ray from the camera through the viewport point, for a 16:9 view.
        /// </summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            float tan = MathF.Tan(fieldOfView * MathF.PI / 360f);
            Vector3 direction = new Vector3((position.x * 2f - 1f) * tan * 16f / 9f, (position.y * 2f - 1f) * tan, 1f);
            return new Ray(transform.position, transform.rotation * direction);
        }
    }

    public class Sprite : Object
    {
    }
}
