// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): not the
// engine, only what the game's scripts and play/ call, run as Unity runs them: objects and their life
// cycle, the frame step, time, invokes and coroutines, plain box physics, input, Animator parameters,
// PlayerPrefs, scenes, Resources and the Android bridge. Parents are never rotated or scaled here,
// and colliders stay axis-aligned. Engine is the host side that play/ and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<(string obj, string method)> messages = new List<(string, string)>();
        static List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int next = -1, frame;
        internal static double now;

        /// <summary>A fresh world: nothing alive, no scenes, time at 0, prefs from the file (or in memory).</summary>
        public static void Reset(string prefsFile)
        {
            foreach (var g in objects) g.dead = true;
            objects.Clear(); invokes.Clear(); coroutines.Clear(); messages.Clear(); destroys.Clear();
            resources.Clear(); scenes.Clear(); Physics.contacts.Clear();
            next = -1; frame = 0; now = 0;
            Time.timeScale = 1;
            Input.down = Input.up = Input.escape = false;
            PlayerPrefs.Open(prefsFile);
            GameActivity.current = new GameActivity();
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Registers a prefab asset: it leaves the scene, gets no calls and is not found.</summary>
        public static void AddResource(string path, GameObject prefab)
        {
            Walk(prefab, g => g.scene = false);
            objects.Remove(prefab);
            resources[path] = prefab;
        }

        public static void Press(bool down) { Input.down = down; Input.up = !down; }
        public static void Back() => Input.escape = true;

        /// <summary>Delivered to the active object of that name on the next frame.</summary>
        public static void SendMessage(string obj, string method) => messages.Add((obj, method));

        public static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

        /// <summary>One frame: messages, time, physics, Start, the UI's input (as the event system runs it),
        /// Update, invokes and coroutines, destroys, a scene load: true when one was loaded.</summary>
        public static bool Step(Action ui = null)
        {
            frame++;
            var sent = messages.ToArray();
            messages.Clear();
            foreach (var (obj, method) in sent)
            {
                var g = GameObject.Find(obj);
                if (g != null) Send(g, method);
            }
            // Each frame here advances by exactly 0.02 seconds times timeScale, unlike Unity,
            // where deltaTime follows the real frame time.
            Time.deltaTime = step * Time.timeScale;
            now += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Physics.Simulate(Time.deltaTime);
            var live = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in live)
            {
                if (!b.started && b.Running) { b.started = true; Call(b, "Start"); }
            }
            ui?.Invoke();
            foreach (var b in live)
            {
                if (b.started && b.Running) Call(b, "Update");
            }
            foreach (var i in invokes.Where(i => i.at <= now + 1e-4).ToArray())
            {
                invokes.Remove(i);
                if (!i.owner.Dead) Call(i.owner, i.method);
            }
            foreach (var c in coroutines.ToArray())
            {
                if (c.owner.Dead || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.frame < frame && c.at <= now + 1e-4 && coroutines.Contains(c) && !Advance(c)) coroutines.Remove(c);
            }
            Input.down = Input.up = Input.escape = false;
            foreach (var d in destroys.Where(d => d.at <= now + 1e-4).ToArray())
            {
                destroys.Remove(d);
                Destroy(d.obj, 0);
            }
            if (next < 0) return false;
            Load();
            return true;
        }

        static void Load()
        {
            var (name, build) = scenes[next];
            SceneManager.active = new Scene { name = name, buildIndex = next };
            next = -1;
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToArray()) Destroy(g, 0);
            Time.timeSinceLevelLoad = 0;
            int before = objects.Count;
            build();
            foreach (var g in objects.Skip(before).Where(g => g.transform.parent == null).ToArray()) Wake(g);
        }

        internal static void Walk(GameObject g, Action<GameObject> f)
        {
            f(g);
            foreach (var c in g.transform.children.ToArray()) Walk(c.gameObject, f);
        }

        /// <summary>Awake once and OnEnable for each behaviour that has just become active.</summary>
        internal static void Wake(GameObject root) => Walk(root, g =>
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!g.activeInHierarchy) return;
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                if (b.enabled && !b.live && g.activeInHierarchy) { b.live = true; Call(b, "OnEnable"); }
            }
        });

        internal static void Destroy(GameObject g, float delay)
        {
            if (delay > 0) { destroys.Add((g, now + delay)); return; }
            if (g == null) return;
            Walk(g, o => o.dead = true);
            g.transform.parent = null;
            objects.RemoveAll(o => o.dead);
        }

        internal static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion rotation) where T : Object
        {
            var src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = Copy(src, parent);
            copy.name = src.name + "(Clone)";
            if (position != null) { copy.transform.position = position.Value; copy.transform.rotation = rotation; }
            Wake(copy);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[src.components.IndexOf((Component)(Object)original)];
        }

        static GameObject Copy(GameObject src, Transform parent)
        {
            var g = new GameObject(src.name) { tag = src.tag, active = src.active };
            g.transform.parent = parent;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localEulerAngles = src.transform.localEulerAngles;
            foreach (var c in src.components)
            {
                var k = c.Copy();
                k.gameObject = g;
                g.components.Add(k);
            }
            foreach (var child in src.transform.children) Copy(child.gameObject, g.transform);
            return g;
        }

        internal static void Send(GameObject g, string method, params object[] args)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) Call(b, method, args);
        }

        /// <summary>Calls a script's method by name, as Unity does; an exception is printed and play goes on.</summary>
        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            try { return m?.Invoke(b, args); }
            catch (TargetInvocationException e) { Log(e.InnerException, b.GetType().Name + "." + name); return null; }
        }

        internal static void Log(Exception e, string where) => Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + where + ")");

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            if (routine != null && Advance(c)) coroutines.Add(c);
            return c;
        }

        static bool Advance(Coroutine c)
        {
            try { if (!c.routine.MoveNext()) return false; }
            catch (Exception e) { Log(e, c.owner.GetType().Name + " coroutine"); return false; }
            c.frame = frame;
            // Any yield other than WaitForSeconds, WaitForEndOfFrame included, resumes on the next
            // frame here, while Unity resumes WaitForEndOfFrame at the end of the same frame.
            c.at = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }
    }

    public class Object
    {
        internal virtual bool Dead => false;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.Dead, bn = b is null || b.Dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object b && this == b;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destruction here takes effect at once, so the object equals null immediately and gets no
        /// OnDisable or OnDestroy, and only GameObjects are accepted. Unity also destroys
        /// components and completes destruction after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0) => Engine.Destroy(obj, t);
        public static void DontDestroyOnLoad(GameObject target) => target.keep = true;
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Clone(original, parent, null, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Clone(original, null, position, rotation);
        public static T FindObjectOfType<T>() where T : Object => Engine.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        public string name, tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, scene = true, keep, dead;
        internal override bool Dead => dead;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => !dead && scene && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Deactivation here only clears the live flags and sends no OnDisable, unlike Unity,
            // which calls OnDisable on each enabled behaviour.
            if (!was && activeInHierarchy) Engine.Wake(this);
            if (was && !activeInHierarchy) Engine.Walk(this, g => { foreach (var b in g.components.OfType<MonoBehaviour>()) b.live = false; });
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// The new behaviour gets no Awake or OnEnable here until Wake runs on a scene load, clone
        /// or activation. Unity calls them during AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>
        /// A tag that matches no live object gives null here, even a tag that is not defined, where
        /// Unity throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool Dead => gameObject.dead;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;
        internal bool Running => !Dead && enabled && gameObject.activeInHierarchy;

        internal override Component Copy()
        {
            var m = (MonoBehaviour)base.Copy();
            m.awoken = m.live = m.started = false;
            return m;
        }

        public static void print(object message) => Debug.Log(message);
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => Engine.Run(this, (IEnumerator)Engine.Call(this, methodName), methodName);
        public void StopCoroutine(string methodName) => Engine.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal int frame;
        internal double at;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class Transform : Component
    {
        public Vector3 localPosition, localEulerAngles;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public Quaternion rotation
        {
            get => new Quaternion { euler = localEulerAngles };
            set => localEulerAngles = value.euler;
        }
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
        public void Translate(Vector3 translation) => position += rotation * translation;
        // Single-axis spins, as the scripts make, add up exactly on the Euler angles.
        public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    /// <summary>A rotation kept as its Euler angles, applied z, then x, then y, as Unity applies them.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;
        public static Quaternion identity => default;

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float r = MathF.PI / 180, c = MathF.Cos(q.euler.z * r), s = MathF.Sin(q.euler.z * r);
            v = new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
            c = MathF.Cos(q.euler.x * r); s = MathF.Sin(q.euler.x * r);
            v = new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
            c = MathF.Cos(q.euler.y * r); s = MathF.Sin(q.euler.y * r);
            return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Mathf
    {
        public static float Sin(float f) => MathF.Sin(f);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        /// <summary>
        /// The result here never reaches max, since NextDouble stays below 1, while Unity's float
        /// Range can return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1, timeSinceLevelLoad;
    }

    public static class Screen
    {
        /// <summary>
        /// The height here is fixed, whereas Unity reports the actual screen height.
        /// </summary>
        public static int height => 1920;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static bool down, up, escape;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// This does nothing here, while Unity draws the ray in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string trigger;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        /// <summary>
        /// The trigger here is only the last name set and is never cleared, while Unity resets a
        /// trigger once a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => trigger = name;
    }

    /// <summary>Kept in memory, and in a file of key=value lines when one is given.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        internal static void Open(string path)
        {
            values.Clear();
            file = path;
            if (File.Exists(path ?? ""))
                foreach (var l in File.ReadAllLines(path).Select(l => l.Split('='))) values[l[0]] = int.Parse(l[1]);
        }

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Every SetInt rewrites the whole file at once here, while Unity keeps changes in
            // memory until PlayerPrefs.Save or quit.
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.resources.TryGetValue(path, out var g) ? g : null;
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Unknown }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();

        public static SystemLanguage systemLanguage
        {
            get
            {
                var n = CultureInfo.CurrentUICulture.Name;
                if (n == "zh") return SystemLanguage.Chinese;
                if (n.StartsWith("zh")) return n.Contains("TW") || n.Contains("HK") || n.Contains("Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                return n.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }
    }

    public class AndroidJavaObject
    {
        public virtual void Call(string methodName, params object[] args) { }
    }

    /// <summary>Only com.unity3d.player.UnityPlayer's currentActivity: the game's activity stand-in.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) => (T)(object)GameActivity.current;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }

    public enum RigidbodyConstraints
    {
        None = 0, FreezePosition = 14, FreezeRotationX = 16, FreezeRotationZ = 64
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        public void AddForce(Vector3 force) => velocity = velocity + force * Engine.step;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);
        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public float distance;
    }

    public static class Physics
    {
        internal static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();
        static IEnumerable<BoxCollider> Colliders() => Engine.Live().SelectMany(g => g.components.OfType<BoxCollider>());

        /// <summary>Gravity and velocity move unfrozen bodies; a falling body lands on top of a solid
        /// collider and stops; overlaps that begin (touching counts) send their messages.</summary>
        internal static void Simulate(float dt)
        {
            var cols = Colliders().ToList();
            foreach (var rb in Engine.Live().SelectMany(g => g.components.OfType<Rigidbody>()).ToArray())
            {
                var me = rb.GetComponent<BoxCollider>();
                if (dt == 0 || (rb.constraints & RigidbodyConstraints.FreezePosition) != 0) continue;
                rb.velocity.y -= 9.81f * dt;
                float bottom = me.min.y;
                rb.transform.position += rb.velocity * dt;
                foreach (var c in cols.Where(c => c.gameObject != rb.gameObject && !c.isTrigger))
                {
                    Vector3 a = me.min, b = me.max, lo = c.min, hi = c.max;
                    // Only a landing from above is resolved. Sideways or upward overlaps with
                    // solid colliders are not pushed apart as Unity would push them; they only
                    // send collision messages.
                    if (rb.velocity.y <= 0 && a.x < hi.x && b.x > lo.x && a.z < hi.z && b.z > lo.z && a.y < hi.y && bottom >= hi.y - 0.01f)
                    {
                        rb.transform.position += new Vector3(0, hi.y - a.y, 0);
                        rb.velocity = Vector3.zero;
                    }
                }
            }
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            var body = cols.Select(c => c.GetComponent<Rigidbody>() != null).ToArray();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                    if ((body[i] || body[j]) && Touch(cols[i], cols[j]))
                        now.Add((cols[i], cols[j]));
            var begun = now.Where(p => !contacts.Contains(p)).ToArray();
            contacts = now;
            foreach (var (a, b) in begun)
            {
                if (a.Dead || b.Dead) continue;
                if (a.isTrigger || b.isTrigger)
                {
                    var (t, o) = a.isTrigger ? (a, b) : (b, a);
                    Engine.Send(t.gameObject, "OnTriggerEnter", o);
                    Engine.Send(o.gameObject, "OnTriggerEnter", t);
                }
                else
                {
                    Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
        }

        static bool Touch(BoxCollider a, BoxCollider b)
        {
            Vector3 a0 = a.min, a1 = a.max, b0 = b.min, b1 = b.max;
            const float e = 1e-4f;
            return a0.x <= b1.x + e && b0.x <= a1.x + e && a0.y <= b1.y + e && b0.y <= a1.y + e && a0.z <= b1.z + e && b0.z <= a1.z + e;
        }

        /// <summary>The nearest solid collider along the ray, skipping one that holds the origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            bool hit = false;
            foreach (var c in Colliders().Where(c => !c.isTrigger))
            {
                Vector3 lo = c.min, hi = c.max;
                if (origin.x >= lo.x && origin.x <= hi.x && origin.y >= lo.y && origin.y <= hi.y && origin.z >= lo.z && origin.z <= hi.z) continue;
                float t0 = 0, t1 = hitInfo.distance;
                if (Slab(origin.x, direction.x, lo.x, hi.x, ref t0, ref t1) && Slab(origin.y, direction.y, lo.y, hi.y, ref t0, ref t1)
                    && Slab(origin.z, direction.z, lo.z, hi.z, ref t0, ref t1))
                {
                    hitInfo.distance = t0;
                    hit = true;
                }
            }
            return hit;
        }

        static bool Slab(float o, float d, float lo, float hi, ref float t0, ref float t1)
        {
            if (d == 0) return o >= lo && o <= hi;
            float a = (lo - o) / d, b = (hi - o) / d;
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
            return t0 <= t1;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;
        public static void LoadScene(string sceneName) => Engine.next = Engine.scenes.FindIndex(s => s.name == sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            internal List<Action> calls = new List<Action>();
            public void AddListener(Action call) => calls.Add(call);
            public void Invoke()
            {
                foreach (var c in calls.ToArray())
                {
                    try { c(); }
                    catch (Exception e) { Engine.Log(e, "onClick"); }
                }
            }
        }

        internal override Component Copy()
        {
            var b = (Button)base.Copy();
            b.onClick = new ButtonClickedEvent();
            b.onClick.calls.AddRange(onClick.calls);
            return b;
        }
    }
}
