// Stand-in for the Unity engine: objects, components and behaviours, with the members that the
// game's scripts call. Engine.cs runs them.
using System;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 660, 661
namespace UnityEngine {
    public class Object {
        internal bool destroyed;
        public virtual string name { get; set; }

        internal virtual bool isDead => destroyed;

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b) {
            bool aNull = a is null || a.isDead, bNull = b is null || b.isDead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => Copy(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Copy(original, position);

        /// <summary>Copies the object with every component and its field values, into the scene.</summary>
        static T Copy<T>(T original, Vector3? position) where T : Object {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var copy = new GameObject(src.name + "(Clone)") { tag = src.tag, active = src.active };
            copy.components.Clear();
            foreach (Component c in src.components)
                copy.components.Add(c.Copy(copy));
            copy.transform = copy.GetComponent<Transform>();
            if (position.HasValue)
                copy.transform.position = position.Value;
            Engine.Wake(copy);
            return original is GameObject ? copy as T : copy.components[src.components.IndexOf(original as Component)] as T;
        }

        /// <summary>Removes the object at the end of the frame, or seconds later.</summary>
        public static void Destroy(Object obj, float seconds = 0f) {
            // A component passed in makes this remove its whole object. In Unity, Destroy on a
            // component removes only that component.
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            double at = Engine.now + seconds;
            if (!Engine.destroyAt.TryGetValue(go, out double earlier) || at < earlier)
                Engine.destroyAt[go] = at;
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name = "GameObject") {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeSelf => active;

        public Renderer renderer => GetComponent<Renderer>();

        /// <summary>A copy, so that a behaviour called in turn may add or remove components.</summary>
        internal MonoBehaviour[] behaviours => components.OfType<MonoBehaviour>().ToArray();

        /// <summary>Awake runs when an object of the scene is first activated.</summary>
        public void SetActive(bool value) {
            active = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>
        /// A tag that no object uses gives an empty array here. Unity throws when the tag is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.scene.Where(g => g.active && g.tag == tag).ToArray();

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.active && g.name == name);

        public void SendMessage(string methodName, object value = null) {
            bool received = false;
            foreach (MonoBehaviour b in behaviours)
                received |= Engine.Send(b, methodName, value);
            if (!received)
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        internal override bool isDead => gameObject.destroyed;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public Renderer renderer => gameObject.renderer;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component Copy(GameObject go) {
            // This is a shallow copy, so fields that point to other objects still point to the
            // original ones. Unity's Instantiate redirects references within the copied hierarchy
            // to the copies.
            var c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
    }

    public class MonoBehaviour : Component {
        internal bool awoken, started;

        internal override Component Copy(GameObject go) {
            var b = (MonoBehaviour)base.Copy(go);
            b.awoken = b.started = false;
            return b;
        }

        /// <summary>Calls the named method after seconds of game time. As in Unity, a call asked for
        /// while the object is inactive is dropped; one asked for before still runs.</summary>
        public void Invoke(string methodName, float time) {
            InvokeRepeating(methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            if (!gameObject.active)
                return;
            Engine.calls.Add(new Engine.Call { target = this, method = methodName, time = Engine.now + time, repeat = repeatRate });
        }

        public void CancelInvoke() {
            Engine.calls.RemoveAll(c => ReferenceEquals(c.target, this));
        }

        public void CancelInvoke(string methodName) {
            Engine.calls.RemoveAll(c => ReferenceEquals(c.target, this) && c.method == methodName);
        }
    }
}
