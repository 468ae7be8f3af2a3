// Stand-in for the Unity engine (not Unity itself): its objects, components and frame loop, with
// only the members the game's scripts and the start call. Nothing is drawn; a transform's
// rotation is its local rotation, and positions are world positions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }

        public static void Destroy(Object obj) {
            // Unlike Unity, which destroys at the end of the frame and also accepts components,
            // this removes a GameObject at once and throws on anything else.
            GameObject gameObject = (GameObject)obj;
            gameObject.SetActive(false);
            Engine.objects.Remove(gameObject);
        }

        // A copy of a (prefab) object, active, with new components holding the original's
        // public fields, as the engine's serializer would copy them.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            // Unlike Unity, the clone is always active even if the original is not, its children
            // are not copied, and list or other reference fields are shared with the original, not
            // cloned.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components.Where(c => !(c is Transform))) {
                Component clone = copy.Add((Component)Activator.CreateInstance(component.GetType()));
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                    if (!field.IsDefined(typeof(NonSerializedAttribute), false)) { field.SetValue(clone, field.GetValue(component)); }
                }
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object {
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name) {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        internal T Add<T>(T component) where T : Component {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new() { return Add(new T()); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>
        /// Unlike Unity, which finds only active objects, this also returns hidden ones.
        /// </summary>
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }

        public void SendMessage(string methodName) {
            var receivers = components.Where(c => Engine.Method(c, methodName) != null).ToList();
            if (receivers.Count == 0) { Debug.LogError("SendMessage " + methodName + " has no receiver!"); }
            receivers.ForEach(c => Engine.Call(c, methodName));
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

        public Transform parent {
            get { return parentTransform; }
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName); }
        public void Rotate(Vector3 eulers) { rotation.q *= Quaternion.Euler(eulers).q; }
    }

    /// <summary>
    /// The host's part: the scene's objects and the frame loop.
    /// </summary>
    public static class Engine {
        public static List<GameObject> objects = new List<GameObject>();

        // One frame: Start once for each behaviour before its first Update, then FixedUpdate and
        // Update, for active objects only. Objects made during the frame start in the next one.
        public static void Step(float seconds) {
            Time.deltaTime = seconds * Time.timeScale;
            Time.realtime += seconds;
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            // FixedUpdate runs once per step with the same deltaTime, while Unity runs it on its
            // own fixed timestep.
            foreach (string method in new[] { "FixedUpdate", "Update" }) {
                behaviours.Where(b => b.gameObject.activeInHierarchy).ToList().ForEach(b => Call(b, method));
            }
            Input.pressBegan = false;
        }

        public static void Clear() {
            objects.Clear();
            Time.timeScale = 1;
            Input.axes.Clear();
            Input.Hold(-1);
        }

        internal static MethodInfo Method(Component component, string name) {
            return component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
        }

        internal static void Call(Component component, string name) {
            Method(component, name)?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
