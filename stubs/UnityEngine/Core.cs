// Stand-in for the part of Unity 4's engine API that the game's scripts call: objects, components,
// messages by name. Not Unity: Engine, at the bottom, is the host's driver that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var src = (GameObject)original;
            var go = new GameObject(src.name + "(Clone)") { active = src.active };
            go.transform.position = position;
            go.transform.rotation = rotation;
            go.transform.localScale = src.transform.localScale;
            // Only the original's own components are copied, and fields other than arrays still
            // refer to what the original's did. Unity's Instantiate also copies child objects and
            // points references inside the original at the matching parts of the copy.
            foreach (var c in src.components.Skip(1))
            {
                var copy = c.Copy();
                copy.gameObject = go;
                go.components.Add(copy);
            }
            Engine.Wake(go);
            return go;
        }

        /// <summary>
        /// Only a GameObject can be passed, as the cast throws for a component; Unity's Destroy
        /// also removes a single component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept, gone;
        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.Objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;
        internal bool Under(GameObject o) => this == o || transform.parent != null && transform.parent.gameObject.Under(o);

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = activeInHierarchy && Engine.Send(this, methodName);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform => gameObject.transform;
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));
        public Collider collider => (Collider)GetComponent(typeof(Collider));
        public bool active { get => gameObject.active; set => gameObject.active = value; }

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        internal Component Copy()
        {
            var c = (Component)MemberwiseClone();
            c.awoken = c.started = false;
            for (var t = GetType(); t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Array a)
                        f.SetValue(c, a.Clone());
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add((this, methodName, Time.time + time, repeatRate));
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Position is just the parent's position plus the local offset in this stub; Unity
            // also applies the parent's rotation and scale.
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set { var world = position; parentTransform = value; position = world; }
        }

        public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The host's driver (not Unity API): the scene's objects, a builder per level, one frame at a time.</summary>
    public static class Engine
    {
        public static List<Action> Levels = new List<Action>();
        public static List<GameObject> Objects = new List<GameObject>();
        public static List<string> Log = new List<string>();
        public static List<(string kind, string text, Rect rect)> Drawn = new List<(string, string, Rect)>();
        public static HashSet<KeyCode> Held = new HashSet<KeyCode>();
        public static float MouseX, MouseY;
        public static Vector3 Pointer;
        public static bool Quit;
        internal static HashSet<KeyCode> was = new HashSet<KeyCode>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static List<(MonoBehaviour b, string m, float next, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly object none = new object();
        static List<(Component c, IEnumerator e, float at, int frame)> routines = new List<(Component, IEnumerator, float, int)>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool building;
        internal static int pending = -1;

        public static void Reset()
        {
            Levels.Clear(); Objects.Clear(); Log.Clear(); Drawn.Clear(); Held.Clear(); was.Clear();
            destroyed.Clear(); invokes.Clear(); routines.Clear(); touching.Clear();
            MouseX = MouseY = 0; Pointer = Vector3.zero; Quit = false; pending = -1;
            Time.frameCount = 0; Application.loadedLevel = 0; AudioListener.volume = 1; GL.wireframe = false;
            Screen.lockCursor = false; Screen.showCursor = true; Application.platform = RuntimePlatform.WindowsPlayer;
        }

        /// <summary>Removes every object not kept with DontDestroyOnLoad, builds the level, then wakes it.</summary>
        public static void Load(int level)
        {
            Remove(o => !o.Root.kept);
            building = true;
            Levels[level]();
            building = false;
            // No OnLevelWasLoaded message is sent after a load here, unlike Unity 4, which sends
            // it to the scene's scripts.
            Application.loadedLevel = level;
            foreach (var o in Objects.ToArray()) Wake(o);
        }

        public static void Frame()
        {
            Time.frameCount++;
            foreach (var o in Objects.ToArray()) Wake(o);
            foreach (var c in Each(true))
                if (!c.started) { c.started = true; if (Call(c, "Start") is IEnumerator e) Run(c, e); }

            All("FixedUpdate");
            var boxes = Each(false).OfType<BoxCollider>().ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            // Only box colliders meet, and only a trigger with a non-trigger, with no Rigidbody
            // needed; in Unity one of the pair must have a Rigidbody.
            foreach (var t in boxes.Where(b => b.isTrigger))
                foreach (var o in boxes.Where(b => !b.isTrigger && b.gameObject != t.gameObject && b.Overlaps(t)))
                    now.Add((t, o));
            foreach (var p in now.Where(p => !touching.Contains(p))) Pair(p, "OnTriggerEnter");
            foreach (var p in touching.Where(p => !now.Contains(p))) Pair(p, "OnTriggerExit");
            touching = now;

            var cam = Each(false).OfType<Camera>().FirstOrDefault();
            // OnMouseDown goes to whatever the first camera's forward ray hits, wherever the
            // pointer is; Unity casts through the mouse position instead.
            if (Input.GetMouseButtonDown(0) && cam != null && Physics.Raycast(cam.transform.position,
                    cam.transform.TransformDirection(Vector3.forward), out var hit, float.PositiveInfinity))
                Send(hit.collider.gameObject, "OnMouseDown");

            All("Update");
            foreach (var r in routines.ToArray())
                if (!r.c.gameObject.gone && Time.frameCount > r.frame && Time.time >= r.at)
                {
                    routines.Remove(r);
                    Run(r.c, r.e);
                }
            for (int i = 0; i < invokes.Count; i++)
                if (!invokes[i].b.gameObject.gone && Time.time >= invokes[i].next)
                {
                    invokes[i] = (invokes[i].b, invokes[i].m, invokes[i].next + invokes[i].rate, invokes[i].rate);
                    Call(invokes[i].b, invokes[i].m);
                }

            foreach (var a in Each(false).OfType<AudioSource>()) a.Advance();
            foreach (var c in Each(false).OfType<Camera>())
            {
                Send(c.gameObject, "OnPreRender");
                Send(c.gameObject, "OnPostRender");
            }

            Drawn.Clear();
            // OnGUI runs once per frame here; Unity calls it several times a frame, once per GUI
            // event such as layout and repaint.
            foreach (var c in Each(true).Where(c => c.started))
            {
                GUI.matrix = Matrix4x4.identity;
                Call(c, "OnGUI");
            }

            foreach (var d in destroyed) Remove(o => o.Under(d));
            destroyed.Clear();
            was = new HashSet<KeyCode>(Held);
            if (pending >= 0)
            {
                int level = pending;
                pending = -1;
                Load(level);
            }
        }

        internal static IEnumerable<Component> Each(bool enabledOnly) =>
            Objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.ToArray())
                .Where(c => !enabledOnly || !(c is Behaviour b) || b.enabled);

        internal static void Wake(GameObject o)
        {
            if (building || !o.activeInHierarchy) return;
            foreach (var c in o.components.ToArray())
                if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
        }

        internal static object Call(Component c, string name, params object[] args)
        {
            var key = (c.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m == null ? none : m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void All(string name)
        {
            foreach (var c in Each(true).Where(c => c.started)) Call(c, name);
        }

        /// <summary>Calls the method on every component of the object; true when one had it.</summary>
        internal static bool Send(GameObject o, string name, params object[] args)
        {
            bool received = false;
            foreach (var c in o.components.ToArray())
                received |= Call(c, name, args) != none;
            return received;
        }

        static void Pair((BoxCollider t, BoxCollider o) p, string name)
        {
            Send(p.t.gameObject, name, p.o);
            Send(p.o.gameObject, name, p.t);
        }

        static void Run(Component c, IEnumerator e)
        {
            if (e.MoveNext())
                routines.Add((c, e, Time.time + ((e.Current as WaitForSeconds)?.seconds ?? 0), Time.frameCount));
        }

        static void Remove(Func<GameObject, bool> which)
        {
            foreach (var o in Objects.Where(which).ToList())
            {
                o.gone = true;
                Objects.Remove(o);
            }
        }
    }
}
