// A plain stand-in for the Unity engine, not the engine itself: its frame loop, and the calls of the
// host that drives it (scenes, a frame, pointer, button and keys, reset, and a text view of the screen).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;
        static readonly List<GameObject> doomed = new List<GameObject>();
        static HashSet<(Rigidbody, Rigidbody)> contacts = new HashSet<(Rigidbody, Rigidbody)>();
        static string sceneName = "";

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void SetPointer(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
        public static void SetButton(bool held) => Input.button = held;
        public static void HoldKey(KeyCode key) => Input.keys.Add(key);
        public static List<GameObject> Roots => objects.Where(o => o.transform.parent == null).ToList();

        public static void Reset()
        {
            objects.Clear();
            scenes.Clear();
            doomed.Clear();
            contacts.Clear();
            pendingScene = null;
            sceneName = "";
            Time.frames = 0;
            Input.button = Input.lastButton = false;
            Input.keys.Clear();
            Input.lastKeys.Clear();
            Input.mousePosition = Vector3.zero;
            GUI.drawn.Clear();
            GUI.held = -1;
        }

        public static void Frame()
        {
            StartWaiting();
            Physics();
            Message("Update");
            GUI.drawn.Clear();
            GUI.sliders = 0;
            if (!Input.button)
                GUI.held = -1;
            Message("OnGUI");
            while (doomed.Count > 0)
            {
                Remove(doomed[0]);
                doomed.RemoveAt(0);
            }
            if (pendingScene != null)
                Load();
            Time.frames++;
            Input.lastButton = Input.button;
            Input.lastKeys = Input.keys;
            // A key from HoldKey counts as held for this one frame and is gone in the next, unlike
            // Unity, where a key stays held until it is released.
            Input.keys = new HashSet<KeyCode>();
        }

        // Every root not kept by DontDestroyOnLoad goes; the new scene's objects get Awake and Start.
        static void Load()
        {
            sceneName = pendingScene;
            pendingScene = null;
            foreach (GameObject root in Roots.Where(o => !o.kept))
                Remove(root);
            GUI.drawn.Clear();
            scenes[sceneName]();
            StartWaiting();
        }

        internal static void Destroy(GameObject obj)
        {
            if (obj == null || obj.destroyed)
                return;
            obj.destroyed = true;
            doomed.Add(obj);
        }

        static void Remove(GameObject obj)
        {
            foreach (Transform part in obj.GetComponentsInChildren<Transform>(true))
            {
                part.gameObject.destroyed = true;
                Send(part.gameObject, "OnDestroy");
                objects.Remove(part.gameObject);
            }
            obj.transform.Attach(null);
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Awake, then Start, for every active behaviour not yet started; again for what those made.
        static void StartWaiting()
        {
            // Unity calls Awake as soon as a component is added to an active object; here Awake
            // waits for the next frame or scene load, so a builder can set fields before either
            // Awake or Start runs.
            List<MonoBehaviour> waiting;
            while ((waiting = Behaviours().Where(b => !b.started && b.gameObject.activeInHierarchy).ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in waiting.Where(b => !b.awoken))
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
                foreach (MonoBehaviour behaviour in waiting)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
        }

        static void Message(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                    Send(behaviour, message);
        }

        static void Send(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message, args);
        }

        // Private methods are found by name; an exception is logged and the frame goes on.
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(behaviour.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        // Moving bodies move, then knock over every other body closer on x and z than their scale.x.
        static void Physics()
        {
            // Unlike Unity, no gravity acts here and a body moves in a straight line by its
            // velocity; OnCollisionEnter comes once per pair until the two stop touching, with a
            // Collision that carries only gameObject.
            List<Rigidbody> bodies = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList();
            List<Rigidbody> movers = bodies.Where(b => b.velocity.magnitude > 0).ToList();
            foreach (Rigidbody mover in movers)
                mover.transform.position += mover.velocity * Time.deltaTime;
            var touching = new HashSet<(Rigidbody, Rigidbody)>();
            foreach (Rigidbody mover in movers)
                foreach (Rigidbody other in bodies)
                {
                    Vector3 d = other.transform.position - mover.transform.position;
                    float reach = mover.transform.localScale.x;
                    if (other == mover || Mathf.Abs(d.x) >= reach || Mathf.Abs(d.z) >= reach)
                        continue;
                    other.transform.rotation = Quaternion.Euler(90, 0, 0);
                    touching.Add((mover, other));
                    if (contacts.Contains((mover, other)))
                        continue;
                    Send(mover.gameObject, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
                    Send(other.gameObject, "OnCollisionEnter", new Collision { gameObject = mover.gameObject });
                }
            contacts = touching;
        }

        // The scene, its active roots, then what is on screen: texts, buttons, images, bodies and the GUI.
        public static string View()
        {
            var view = new StringBuilder("scene " + sceneName + ": " + string.Join(", ", Roots.Where(o => o.activeSelf).Select(o => o.name)) + "\n");
            foreach (GameObject obj in objects.Where(o => o.activeInHierarchy))
                foreach (Component component in obj.components)
                {
                    if (component is Text text)
                        view.Append("text " + obj.name + ": " + text.text + "\n");
                    if (component is Button button)
                        view.Append("button " + obj.name + (button.image?.sprite == null ? "" : " " + button.image.sprite.texture.name) + "\n");
                    if (component is Image image && obj.GetComponent<Button>() == null)
                        view.Append("image " + obj.name + " " + F(image.fillAmount) + "\n");
                    if (component is Rigidbody)
                    {
                        Transform t = obj.transform;
                        bool down = (t.rotation * Vector3.up).y < 0.98f;
                        string effects = string.Join(" ", obj.GetComponentsInChildren<Transform>().Skip(1).Select(c => c.name));
                        view.Append("body " + obj.name + " (" + F(t.position.x) + ", " + F(t.position.y) + ", " + F(t.position.z) + ") scale "
                            + F(t.localScale.x) + (down ? " down" : "") + (effects == "" ? "" : " " + effects) + "\n");
                    }
                }
            foreach (string drawn in GUI.drawn)
                view.Append("gui " + drawn + "\n");
            return view.ToString();
        }

        static string F(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
