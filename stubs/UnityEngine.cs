// Stand-in for the Unity engine (UnityEngine), which cannot be had here. It is not the engine: a plain
// host that keeps objects, components, their messages, coroutines, Invokes and PlayerPrefs so that the
// game's scripts run under .NET. Engine, and the setters of Input, are the stand-in's own: with them
// the host plays the part of a scene and a player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
        {
            var clone = original.Copy();
            clone.name = original.name + "(Clone)";
            clone.transform.SetParent(parent, worldPositionStays);
            clone.SetActive(original.activeSelf);
            return clone;
        }

        /// <summary>
        /// In this stub the object is marked destroyed and detached from its parent at once. Unity
        /// destroys it only after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) => obj.Kill();

        internal virtual void Kill() => destroyed = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
            {
                Propagate(activeInHierarchy);
            }
        }

        // Awake and OnEnable, or OnDisable, for this object and the children it reaches; a message
        // that changes the object's state again ends this pass.
        void Propagate(bool active)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (activeInHierarchy != active) return;
                if (active) behaviour.Wake(); else behaviour.Sleep();
            }
            foreach (var child in transform.children.ToList())
            {
                if (activeInHierarchy != active) return;
                if (child.gameObject.activeSelf) child.gameObject.Propagate(active);
            }
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                if (activeInHierarchy) behaviour.Wake();
            }
            return component;
        }

        // A copy built inactive, with copies of its components and children; Instantiate activates it.
        internal GameObject Copy()
        {
            var copy = new GameObject(name) { activeSelf = false };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (var component in components.Where(c => !(c is Transform)))
            {
                copy.Attach(component.Copy());
            }
            foreach (var child in transform.children)
            {
                var childCopy = child.gameObject.Copy();
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.activeSelf = child.gameObject.activeSelf;
            }
            return copy;
        }

        internal override void Kill()
        {
            base.Kill();
            transform.parent?.children.Remove(transform);
            foreach (var component in components) component.Kill();
            foreach (var child in transform.children.ToList()) child.gameObject.Kill();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// This copies every field shallowly, private ones too, and references keep pointing into
        /// the original. Unity's Instantiate copies serialized fields and points references inside
        /// the copied hierarchy at the copies.
        /// </summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        /// <summary>
        /// This adds local positions only. Parent rotation and scale are ignored, unlike Unity,
        /// which applies both.
        /// </summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            var world = position;
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform Find(string path)
        {
            var found = this;
            foreach (var part in path.Split('/'))
            {
                found = found.children.Find(c => c.name == part);
                if (found == null) return null;
            }
            return found;
        }

        /// <summary>
        /// In this stub the angles are added to the Euler angles. Unity composes a rotation about
        /// the object's own axes, so results differ once more than one axis is turned.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation.eulerAngles += new Vector3(xAngle, yAngle, zAngle);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Routine> routines = new List<Routine>();
        internal bool awake, started, onEnabled;
        internal bool Running => onEnabled && enabled && !destroyed;

        public void StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return;
            }
            var started = new Routine(this, routine);
            routines.Add(started);
            started.Advance();
        }

        public void StopAllCoroutines() => routines.Clear();

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Engine.Send(this, "Awake");
            }
            if (enabled && !onEnabled && gameObject.activeInHierarchy)
            {
                onEnabled = true;
                Engine.Send(this, "OnEnable");
            }
        }

        internal void Sleep()
        {
            if (!onEnabled) return;
            onEnabled = false;
            routines.Clear();
            Engine.Send(this, "OnDisable");
        }

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.routines = new List<Routine>();
            copy.awake = copy.started = copy.onEnabled = false;
            return copy;
        }

        /// <summary>
        /// Destroying sends no OnDisable or OnDestroy in this stub. Unity sends OnDestroy, and
        /// OnDisable first when the behaviour was enabled.
        /// </summary>
        internal override void Kill()
        {
            base.Kill();
            routines.Clear();
            Engine.behaviours.Remove(this);
        }
    }

    class Routine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator body;
        object wait;
        int frame;
        float resumeAt;

        public Routine(MonoBehaviour owner, IEnumerator body)
        {
            this.owner = owner;
            this.body = body;
        }

        /// <summary>
        /// Here a WaitForEndOfFrame, like any other value not handled above, resumes on the next
        /// frame. Unity resumes it at the end of the same frame.
        /// </summary>
        internal bool Ready() => Engine.frame > frame && wait switch
        {
            WaitForSeconds _ => Time.time >= resumeAt - Engine.Tolerance,
            WaitUntil until => until.predicate(),
            _ => true,
        };

        internal void Advance()
        {
            if (!body.MoveNext())
            {
                owner.routines.Remove(this);
                return;
            }
            wait = body.Current;
            frame = Engine.frame;
            if (wait is WaitForSeconds seconds) resumeAt = Time.time + seconds.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
    }

    /// <summary>The stand-in's frame driver: the host steps frames with it.</summary>
    public static class Engine
    {
        public const float Frame = 0.02f;
        internal const float Tolerance = 1e-4f;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static int frame;

        /// <summary>One frame: Start, Update, Invokes, coroutines and tweens.</summary>
        public static void Step(float seconds = Frame)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            frame++;
            var live = behaviours.ToList();
            foreach (var behaviour in live.Where(b => b.Running && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in live.Where(b => b.Running && b.started)) Send(behaviour, "Update");
            foreach (var invoke in invokes.Where(i => Time.time >= i.at - Tolerance).ToList())
            {
                if (invokes.Remove(invoke) && !invoke.target.destroyed) Send(invoke.target, invoke.method);
            }
            foreach (var behaviour in live)
            {
                foreach (var routine in behaviour.routines.ToList())
                {
                    if (behaviour.routines.Contains(routine) && routine.Ready()) routine.Advance();
                }
            }
            DG.Tweening.Tween.UpdateAll(Time.deltaTime);
            Input.EndFrame();
        }

        /// <summary>Frames of Frame seconds for the given time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Frame); i > 0; i--) Step();
        }

        // A message is found by name, private or not, on the most derived type first.
        internal static void Send(MonoBehaviour target, string message)
        {
            for (var type = target.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public static class Application
    {
        /// <summary>
        /// In this stub this is a settable field that starts at Android. Unity's read-only property
        /// reports the platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;

        /// <summary>
        /// Quit only sends OnApplicationQuit to each behaviour here, and the process keeps running.
        /// Unity shuts the player down.
        /// </summary>
        public static void Quit()
        {
            foreach (var behaviour in Engine.behaviours.ToList()) Engine.Send(behaviour, "OnApplicationQuit");
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public enum KeyCode { Z }

    public enum RuntimePlatform { Android, WindowsPlayer }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool held, down, up;
        static KeyCode? key;

        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode code) => key == code;

        /// <summary>Stand-in only: the host presses the left button at a point.</summary>
        public static void PressMouse(Vector3 position)
        {
            mousePosition = position;
            held = down = true;
        }

        /// <summary>Stand-in only: the host releases the left button.</summary>
        public static void ReleaseMouse()
        {
            held = false;
            up = true;
        }

        /// <summary>Stand-in only: the host presses a key for the next frame.</summary>
        public static void PressKey(KeyCode code) => key = code;

        internal static void EndFrame()
        {
            down = up = false;
            key = null;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// In this stub this is always one camera on no GameObject. Unity finds the enabled camera
        /// tagged MainCamera and gives null when there is none.
        /// </summary>
        public static Camera main { get; } = new Camera();

        // Screen units are world units here.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    /// <summary>Kept for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) => prefs.TryGetValue(key, out var value) && value is int number ? number : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out var value) && value is string text ? text : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>
    /// Load throws when the file is missing and gives null for any type but TextAsset. Unity's
    /// Resources.Load returns null when no asset is found.
    /// </summary>
    public static class Resources
    {
        /// <summary>Reads Resources/path.json beside the program.</summary>
        public static T Load<T>(string path) where T : Object => new TextAsset
        {
            name = path,
            text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json")),
        } as T;
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The attribute does nothing in this stub. Unity adds the named component when a component
        /// carrying the attribute is added.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
