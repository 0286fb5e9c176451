// A plain stand-in for the Unity engine: the host's own calls, which run frames and feed the mouse.
// A frame calls the scripts' methods by name, as Unity does, moves the bodies and finds contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Each frame with a nonzero time scale runs FixedUpdate exactly once. Unity instead runs it as
    /// many times as its fixed timestep fits the elapsed time.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> destroys = new List<GameObject>();
        internal static string sceneToLoad;
        static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();

        /// <summary>Takes away every object and starts afresh in the named scene.</summary>
        public static void Reset(string scene)
        {
            foreach (var obj in GameObject.all) obj.destroyed = true;
            GameObject.all.Clear();
            destroys.Clear();
            contacts.Clear();
            sceneToLoad = null;
            SceneManager.active = scene;
            Time.timeScale = 1f;
            Input.held = Input.down = Input.up = false;
        }

        public static void MoveMouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0f);
        public static void Press() => Input.held = Input.down = true;
        public static void Release() { Input.held = false; Input.up = true; }

        /// <summary>Runs the given number of frames of 1/60 s.</summary>
        public static void Step(int frames = 1)
        {
            for (var i = 0; i < frames; i++) Frame();
        }

        static void Frame()
        {
            StartNew();
            if (Time.timeScale > 0f)
            {
                Call("FixedUpdate");
                Move();
                StartNew();
            }
            Call("Update");
            foreach (var obj in destroys) Remove(obj);
            destroys.Clear();
            if (sceneToLoad != null)
            {
                foreach (var obj in GameObject.all.Where(o => !o.kept).ToArray()) Remove(obj);
                SceneManager.active = sceneToLoad;
                sceneToLoad = null;
            }
            Input.down = Input.up = false;
        }

        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            GameObject.all.Remove(obj);
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject obj) => obj.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToArray();

        static void StartNew()
        {
            var fresh = GameObject.Active.SelectMany(Scripts).Where(s => !s.started).ToArray();
            foreach (var script in fresh.Where(s => !s.awoken)) { script.awoken = true; Invoke(script, "Awake"); }
            foreach (var script in fresh) { script.started = true; Invoke(script, "Start"); }
        }

        static void Call(string method)
        {
            foreach (var script in GameObject.Active.SelectMany(Scripts).Where(s => s.started).ToArray())
                Invoke(script, method);
        }

        static void Invoke(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

        static void Move()
        {
            var bodies = GameObject.Active.Where(o => o.GetComponent<Rigidbody2D>() != null).ToArray();
            foreach (var body in bodies.Select(o => o.GetComponent<Rigidbody2D>()))
            {
                if (body.bodyType == RigidbodyType2D.Dynamic)
                {
                    body.velocity += body.force * Time.deltaTime;
                    var step = body.velocity * Time.deltaTime;
                    body.transform.position += new Vector3(step.x, step.y, 0f);
                }
                body.force = new Vector2(0f, 0f);
            }
            var touching = new HashSet<(GameObject, GameObject)>();
            for (var i = 0; i < bodies.Length; i++)
                for (var j = i + 1; j < bodies.Length; j++)
                {
                    var (a, b) = (bodies[i], bodies[j]);
                    var bothStatic = a.GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Static && b.GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Static;
                    // A contact here comes from centres closer than 1 unit, not from colliders as
                    // in Unity, and no pushing apart follows it.
                    if (bothStatic || ((Vector2)a.transform.position - b.transform.position).sqrMagnitude >= 1f) continue;
                    touching.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    foreach (var script in Scripts(a)) Invoke(script, "OnCollisionEnter2D", new Collision2D { gameObject = b });
                    foreach (var script in Scripts(b)) Invoke(script, "OnCollisionEnter2D", new Collision2D { gameObject = a });
                }
            contacts = touching;
        }
    }

    public static class Input
    {
        internal static bool held, down, up;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 is ever down in this stub, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
    }
}
