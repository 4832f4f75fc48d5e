// Stand-in for the Unity engine: the frame loop that the host steps. It runs Awake, Start, Update,
// Invoke targets and OnTriggerEnter2D by name, as Unity does, and removes destroyed objects at the
// end of each frame. Not part of Unity's API: the host (example/, tests/) calls it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        internal class Call {
            internal MonoBehaviour target;
            internal string method;
            internal double time;
            internal float repeat;
        }

        /// <summary>Objects of the loaded scene; prefabs are not in it.</summary>
        public static readonly List<GameObject> scene = new List<GameObject>();
        /// <summary>Called with the name given to Application.LoadLevel, at the end of that frame.</summary>
        public static Action<string> loadLevel;
        internal static double now;
        internal static string levelToLoad;
        internal static readonly List<Call> calls = new List<Call>();
        internal static readonly Dictionary<GameObject, double> destroyAt = new Dictionary<GameObject, double>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Takes an object out of the scene, as a prefab asset that Instantiate copies.</summary>
        public static GameObject MakePrefab(GameObject go) {
            go.inScene = false;
            scene.Remove(go);
            return go;
        }

        /// <summary>Presses a key: Input.GetKeyDown sees it in the next frame.</summary>
        public static void Press(KeyCode key) {
            pressed.Add(key);
        }

        /// <summary>Unloads the scene, as a scene change does.</summary>
        public static void Clear() {
            foreach (GameObject go in scene)
                go.destroyed = true;
            scene.Clear();
            calls.Clear();
            destroyAt.Clear();
            touching.Clear();
            pressed.Clear();
            levelToLoad = null;
        }

        public static void Run(float seconds) {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
                Step();
        }

        /// <summary>
        /// Unlike Unity, where trigger callbacks come from the physics step before Update, this
        /// frame runs Update first, then due Invoke calls, then OnTriggerEnter2D.
        /// </summary>
        public static void Step() {
            now += Time.deltaTime;
            keys = pressed;
            pressed = new HashSet<KeyCode>();
            GameObject[] objs = scene.ToArray();
            foreach (GameObject go in objs)
                Wake(go);
            foreach (MonoBehaviour b in Live(objs))
                if (!b.started) {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Live(scene.ToArray()))
                if (b.started)
                    Send(b, "Update");
            RunInvokes();
            Collide();
            foreach (GameObject go in destroyAt.Where(d => d.Value <= now + 1e-6).Select(d => d.Key).ToList())
                Kill(go);
            keys.Clear();
            if (levelToLoad != null) {
                string level = levelToLoad;
                levelToLoad = null;
                loadLevel?.Invoke(level);
            }
        }

        static IEnumerable<MonoBehaviour> Live(GameObject[] objs) {
            foreach (GameObject go in objs)
                foreach (MonoBehaviour b in go.behaviours)
                    if (go.active && !go.destroyed && b.awoken)
                        yield return b;
        }

        internal static void Wake(GameObject go) {
            foreach (MonoBehaviour b in go.behaviours)
                if (go.inScene && go.active && !go.destroyed && !b.awoken) {
                    b.awoken = true;
                    Send(b, "Awake");
                }
        }

        static void Kill(GameObject go) {
            go.destroyed = true;
            scene.Remove(go);
            destroyAt.Remove(go);
            calls.RemoveAll(c => ReferenceEquals(c.target.gameObject, go));
        }

        static void RunInvokes() {
            while (true) {
                Call c = calls.Where(x => x.time <= now + 1e-6).OrderBy(x => x.time).FirstOrDefault();
                if (c == null)
                    return;
                if (c.repeat > 0)
                    c.time += c.repeat;
                else
                    calls.Remove(c);
                Send(c.target, c.method);
            }
        }

        /// <summary>
        /// Unlike Unity, a pair needs no Rigidbody2D and no collider marked as trigger. Any two
        /// active objects whose width-by-height boxes, centred on their positions, overlap get
        /// OnTriggerEnter2D once on entering. Scale and rotation are ignored.
        /// </summary>
        static void Collide() {
            Collider2D[] cols = scene.Where(g => g.active).Select(g => g.GetComponent<Collider2D>()).Where(c => c is not null).ToArray();
            var overlapping = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++) {
                    Vector3 a = cols[i].transform.position, b = cols[j].transform.position;
                    if (Math.Abs(a.x - b.x) < (cols[i].width + cols[j].width) / 2 && Math.Abs(a.y - b.y) < (cols[i].height + cols[j].height) / 2) {
                        overlapping.Add((cols[i], cols[j]));
                        if (!touching.Contains((cols[i], cols[j])))
                            entered.Add((cols[i], cols[j]));
                    }
                }
            touching = overlapping;
            foreach ((Collider2D a, Collider2D b) in entered) {
                Trigger(a, b);
                Trigger(b, a);
            }
        }

        static void Trigger(Collider2D self, Collider2D other) {
            foreach (MonoBehaviour b in self.gameObject.behaviours)
                if (self.gameObject.active)
                    Send(b, "OnTriggerEnter2D", other);
        }

        /// <summary>Calls the named method, private ones and those of base classes included.</summary>
        internal static bool Send(MonoBehaviour b, string name, object arg = null) {
            // Unlike Unity's message lookup, this takes the first declared method with that name,
            // whatever its parameters.
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m)) {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name);
                methods[(b.GetType(), name)] = m;
            }
            if (m == null)
                return false;
            object[] args = m.GetParameters().Select((p, i) => i == 0 && arg != null
                ? (p.ParameterType.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, p.ParameterType))
                : p.HasDefaultValue ? p.DefaultValue : null).ToArray();
            m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }
}
