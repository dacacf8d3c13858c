// A stand-in for the Unity engine, not Unity: only the members the game's scripts use, and what a host needs to play the engine's part.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T> () {
            return gameObject.GetComponent<T> ();
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> all = new List<GameObject> ();
        readonly List<Component> components = new List<Component> ();

        public bool activeSelf { get; private set; } = true;

        public GameObject (string name) {
            this.name = name;
            all.Add (this);
        }

        /// <summary>
        /// Unity runs an added script's Awake and OnEnable at once; this stub calls neither, so
        /// scripts get only Start and Update.
        /// </summary>
        public T AddComponent<T> () where T : Component, new () {
            var component = new T { gameObject = this };
            components.Add (component);
            return component;
        }

        public T GetComponent<T> () {
            return components.OfType<T> ().FirstOrDefault ();
        }

        /// <summary>
        /// Unity sends OnEnable or OnDisable to the object's scripts here; this stub only sets the
        /// flag.
        /// </summary>
        public void SetActive (bool value) {
            activeSelf = value;
        }

        // The host's frame: Start to each behaviour not yet started, then Update to each, on active objects in the order they were added.
        public static void RunFrame (float deltaTime) {
            Time.deltaTime = deltaTime;
            var behaviours = all.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
            foreach (var behaviour in behaviours.Where (b => !b.started)) {
                behaviour.started = true;
                Send (behaviour, "Start");
            }
            foreach (var behaviour in behaviours) {
                Send (behaviour, "Update");
            }
        }

        // Drops every object, as leaving a scene does.
        public static void DestroyAll () {
            all.Clear ();
        }

        internal static void Send (object target, string message) {
            target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke (target, null);
        }
    }

    public class ScriptableObject : Object {
        public static T CreateInstance<T> () where T : ScriptableObject, new () {
            var instance = new T ();
            GameObject.Send (instance, "Reset");
            return instance;
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component {
        public Sprite sprite;
    }

    public class Animator : Component {
        public string playing { get; private set; }

        public void Play (string stateName) {
            playing = stateName;
        }
    }

    public class CanvasGroup : Component {
        public bool blocksRaycasts = true;
        public bool interactable = true;
    }

    public static class Application {
        public static bool quitRequested { get; private set; }

        /// <summary>
        /// Unity closes the running player; this stub only sets a flag for the host's loop to read.
        /// </summary>
        public static void Quit () {
            quitRequested = true;
        }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug {
        public static void Log (object message) {
            System.Console.WriteLine (message);
        }
    }

    public static class Mathf {
        public static float Min (float a, float b) {
            return a < b ? a : b;
        }

        public static float Abs (float f) {
            return f < 0 ? -f : f;
        }
    }

    public class CreateAssetMenuAttribute : System.Attribute {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public class ContextMenuAttribute : System.Attribute {
        public ContextMenuAttribute (string itemName) { }
    }
}
