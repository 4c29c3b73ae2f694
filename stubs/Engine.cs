// Stand-in for the Unity engine, not Unity: only what the game's scripts in src/ call, written from those callers.
// Engine is the host's side: it holds the scenes, runs frames with the input given and tells what the player sees.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The build's scenes: a build index each, a name and what creates the scene's objects.</summary>
        public static readonly List<(string name, Action build)> Scenes = new();
        public static bool Quit;
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Object> doomed = new();
        internal static int? next;
        internal static Scene active;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
        static HashSet<(Collider, Collider)> touching = new();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new();

        /// <summary>A new run of the game on the given scene; objects of an earlier run are gone.</summary>
        public static void Start(int scene)
        {
            foreach (GameObject g in objects.ToArray()) g.Kill();
            routines.Clear(); doomed.Clear(); touching.Clear(); AndroidJavaObject.Calls.Clear();
            Time.frameCount = 0; Input.held = false; Quit = false; next = null;
            Load(scene);
            foreach (MethodInfo m in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == "Assembly-CSharp")
                .SelectMany(a => a.GetTypes()).SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))))
                Run(() => m.Invoke(null, null), m.Name);
        }

        public static void Run(float seconds, bool mouse = false, float mouseX = 0)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Quit; i++) Frame(mouse, mouseX);
        }

        public static void Frame(bool mouse = false, float mouseX = 0)
        {
            Time.frameCount++;
            Input.down = mouse && !Input.held;
            Input.held = mouse;
            Input.mouseX = mouseX;
            Wake();
            Each(m => { if (!m.started) { m.started = true; Send(m, "Start"); } });
            Each(m => { if (m.started) Send(m, "Update"); });
            foreach (var r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (Time.time >= r.at - 1e-4f) { routines.Remove(r); Step(r.owner, r.routine); }
            }
            Each(m => { if (m.started) Send(m, "LateUpdate"); });
            // Trigger and collision messages are sent here, after LateUpdate, unlike Unity, which
            // runs physics and its callbacks before Update.
            Collide();
            foreach (Object o in doomed.ToArray()) (o as GameObject)?.Kill();
            doomed.Clear();
            if (next is int scene) { next = null; Load(scene); }
        }

        /// <summary>The active texts, images and sliders, as the player sees them.</summary>
        public static string Seen() => string.Join("; ", objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.Select(c =>
            c is Text t ? $"{g.name} \"{t.text?.Replace("\n", " / ")}\"" : c is Image i ? g.name + (i.sprite ? $" <{i.sprite.name}>" : "")
            : c is Slider s ? $"{g.name} {s.value:0.0}/{s.maxValue:0.0}" : null)).Where(s => s != null));

        static void Load(int scene)
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.transform.root.gameObject.kept) g.Kill();
            active = new Scene { name = Scenes[scene].name, buildIndex = scene };
            Scenes[scene].build();
            Wake();
        }

        static void Wake()
        {
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy) g.Enable(false);
        }

        static void Each(Action<MonoBehaviour> act)
        {
            foreach (GameObject g in objects.ToArray())
                foreach (MonoBehaviour m in g.comps.OfType<MonoBehaviour>().ToArray())
                    if (!g.destroyed && g.activeInHierarchy && m.enabled) act(m);
        }

        static void Collide()
        {
            var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            var begun = new List<(Collider a, Collider b)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j])
                        && now.Add((colliders[i], colliders[j])) && !touching.Contains((colliders[i], colliders[j])))
                        begun.Add((colliders[i], colliders[j]));
            touching = now;
            foreach (var (a, b) in begun)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                // These messages go out with no Rigidbody on either object, and colliders never
                // push each other apart, unlike Unity, which needs a Rigidbody for both; no Stay
                // or Exit message is ever sent.
                a.gameObject.SendMessage(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision { gameObject = b.gameObject });
                b.gameObject.SendMessage(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision { gameObject = a.gameObject });
            }
        }

        /// <summary>Calls the script message of that name, public or not; an exception is logged and the frame goes on.</summary>
        internal static object Send(object target, string name, object arg = null)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, name), out MethodInfo m))
                messages[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m == null ? null : Run(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }), type.Name + "." + name);
        }

        static object Run(Func<object> call, string where)
        {
            try { return call(); }
            catch (Exception e)
            {
                e = (e as TargetInvocationException)?.InnerException ?? e;
                Debug.LogError($"{e.GetType().Name} in {where}: {e.Message}");
                return null;
            }
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its seconds.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine != null && Run(() => routine.MoveNext(), owner.GetType().Name + " coroutine") is true)
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime)));
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>As in Unity, a destroyed object equals null and is false.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// At the frame's end only a destroyed GameObject is removed; a destroyed component is
        /// queued here but keeps working, unlike Unity, which removes the component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);

        /// <summary>
        /// This marks the root of the object's hierarchy, so a child keeps its whole tree; Unity
        /// acts only on root objects and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).transform.root.gameObject.kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> comps = new();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            comps.Add(component);
            return component;
        }

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => Subtree(true).SelectMany(g => g.comps.OfType<T>()).ToArray();
        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Only the exact name matches; a path with '/' finds nothing here, unlike Unity, which
        /// walks the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// Deactivating sends no OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (activeInHierarchy)
                foreach (GameObject g in Subtree(true)) g.Enable(true);
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A name that no script has is skipped silently, unlike Unity's default, which logs
            // that the message has no receiver.
            foreach (MonoBehaviour m in GetComponents<MonoBehaviour>()) Engine.Send(m, methodName, value);
        }

        /// <summary>Awake once, then OnEnable; again, each re-activation gives OnEnable and replays particle systems.</summary>
        internal void Enable(bool again)
        {
            foreach (Component c in comps.ToArray())
            {
                if (c.awoken && !again) continue;
                bool first = !c.awoken;
                c.awoken = true;
                if (c is ParticleSystem p) p.Play(false);
                if (c is not MonoBehaviour m) continue;
                if (first) Engine.Send(m, "Awake");
                if (m.enabled) Engine.Send(m, "OnEnable");
            }
        }

        internal void Kill()
        {
            foreach (GameObject g in Subtree(false).ToList())
            {
                g.destroyed = true;
                g.comps.ForEach(c => c.destroyed = true);
                Engine.objects.Remove(g);
            }
            transform.parent = null;
        }

        IEnumerable<GameObject> Subtree(bool activeOnly) => new[] { this }.Concat(transform.children.ToList()
            .Where(c => !activeOnly || c.gameObject.activeSelf).SelectMany(c => c.gameObject.Subtree(activeOnly)));
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field: changing it sends no OnEnable or OnDisable, unlike Unity, though
        /// Each still skips disabled scripts for Start, Update and LateUpdate.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(string methodName) => Engine.Step(this, Engine.Send(this, methodName) as IEnumerator);
        public void Invoke(string methodName, float time) => Engine.Step(this, Later(methodName, time));

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum Space { World, Self }

    /// <summary>A child's position is its parent's plus its localPosition; parents' rotation and scale are not applied.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition, eulerAngles;
        internal readonly List<Transform> children = new();
        Transform up;

        public Vector3 position
        {
            get => up is null ? localPosition : up.position + localPosition;
            set => localPosition = up is null ? value : value - up.position;
        }

        public Transform parent
        {
            get => up;
            set
            {
                Vector3 keep = position;
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public Transform root => up is null ? this : up.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// This adds to the Euler angles and ignores relativeTo, unlike Unity, which composes the
        /// rotation in the space given.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => eulerAngles += eulers;
        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);
        /// <summary>
        /// The object moves along world axes, while Unity's default moves it along its own rotated
        /// axes.
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            float r = angle * Mathf.Deg2Rad, cos = MathF.Cos(r), sin = MathF.Sin(r);
            Vector3 k = axis.normalized, v = position - point;
            position = point + v * cos + Vector3.Cross(k, v) * sin + k * (Vector3.Dot(k, v) * (1 - cos));
            eulerAngles += k * angle;
        }
    }

    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class HideInInspector : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}
