// A stand-in for the Unity engine, not Unity itself: the object model that the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }

        public static void Destroy(Object obj) {
            // Only a GameObject can be destroyed here; any other Object gives a null reference,
            // where Unity also destroys components. Marking also happens at once, where Unity
            // waits until the end of the current frame.
            foreach (GameObject o in (obj as GameObject).tree()) {
                o.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target) {
            (target as GameObject).root().kept = true;
        }

        public static T Instantiate<T>(T original) where T : Object {
            GameObject copy = (original as GameObject).copy(null);
            copy.name += "(Clone)";
            EngineHost.wake();
            return copy as T;
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            return EngineHost.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class Component : Object {
        internal bool awoken;
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return this.gameObject.transform; } }
        public override string name { get { return this.gameObject.name; } set { this.gameObject.name = value; } }

        public T GetComponent<T>() {
            return this.gameObject.GetComponent<T>();
        }

        internal Component copy(GameObject owner) {
            Component copy = (Component)this.MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component {
        public void StartCoroutine(IEnumerator routine) {
            EngineHost.startCoroutine(this, routine);
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent) {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public Transform GetChild(int index) {
            return this.children[index];
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();
        internal bool kept;
        internal bool destroyed;

        public GameObject(string name) {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public bool activeInHierarchy {
            get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            return this.components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value) {
            this.activeSelf = value;
            if (value) {
                EngineHost.wake();
            }
        }

        public void SendMessage(string methodName, object value = null) {
            if (!EngineHost.objects.Contains(this)) {
                return;
            }
            foreach (Component component in this.components.ToArray()) {
                EngineHost.send(component, methodName, value);
            }
        }

        public static GameObject Find(string name) {
            return EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            // A tag that is never used gives null here; Unity throws for a tag that is not defined
            // in its tag manager.
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return EngineHost.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        internal GameObject root() {
            return this.transform.parent == null ? this : this.transform.parent.gameObject.root();
        }

        internal IEnumerable<GameObject> tree() {
            return new[] { this }.Concat(this.transform.children.SelectMany(child => child.gameObject.tree()));
        }

        internal GameObject copy(Transform parent) {
            GameObject copy = new GameObject(this.name);
            copy.tag = this.tag;
            copy.activeSelf = this.activeSelf;
            copy.transform.position = this.transform.position;
            copy.transform.localScale = this.transform.localScale;
            copy.transform.SetParent(parent);
            copy.components.AddRange(this.components.Where(c => !(c is Transform)).Select(c => c.copy(copy)));
            foreach (Transform child in this.transform.children) {
                child.gameObject.copy(copy.transform);
            }
            return copy;
        }
    }
}
