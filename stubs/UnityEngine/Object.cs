// Stand-in of Unity's scene objects: no rendering. Rotation is carried but never applied:
// every object faces the world's axes, and a child keeps its offset from its parent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;

        public static void Destroy(Object obj, float t = 0f) {
            // Only a GameObject can be destroyed here: passing a component fails the cast, where
            // Unity would remove just that component.
            Engine.destroys.Add(((GameObject)obj, Engine.clock + t));
        }

        public static GameObject Instantiate(GameObject original) {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            // Unlike Unity, the clone is active even if the original is not, and the original's
            // children are not copied.
            var copy = new GameObject(original.name + "(Clone)") { layer = original.layer, tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components) {
                copy.Attach((Component)component.MemberwiseClone());
            }
            return copy;
        }
    }

    public class GameObject : Object {
        public Transform transform;
        public int layer;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();
        internal bool removed;

        internal bool live => activeSelf && !removed && (transform.parent == null || transform.parent.gameObject.live);

        public GameObject(string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new() {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component) {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) {
                behaviour.started = false;
                // Awake runs here even while the object is inactive, while Unity waits until it is
                // first active.
                behaviour.Call("Awake");
            }
            return component;
        }

        public static GameObject Find(string name) {
            return Engine.objects.Find(o => o.name == name && o.live);
        }

        public void SendMessage(string methodName, object value = null) {
            foreach (var behaviour in components.OfType<MonoBehaviour>()) {
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag) {
            return gameObject.tag == tag;
        }
    }

    public class Transform : Component {
        Vector3 localPosition;
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Quaternion rotation;

        public Vector3 position {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 right => new Vector3(1, 0, 0);

        public int childCount => children.Count;

        public Transform GetChild(int index) {
            return children[index];
        }

        public void Translate(Vector3 translation) {
            localPosition += translation;
        }

        public void SetParent(Transform parent) {
            var world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            position = world;
        }
    }
}
