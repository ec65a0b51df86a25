// Stand-in for the Unity engine, which can't run here. It holds the members that src/ calls, and the
// engine's own part that the example and tests play: objects and their components, trigger messages,
// and a simulated clock whose frames run Start and resume coroutines. It is not the engine's code.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
    public class SerializeField : Attribute {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public readonly Type requiredComponent;

        public RequireComponent(Type requiredComponent) {
            this.requiredComponent = requiredComponent;
        }
    }

    public struct Vector2 {
        public Single x, y;

        public Vector2(Single x, Single y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3 {
        public Single x, y, z;

        public Vector3(Single x, Single y, Single z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion {
    }

    public struct Rect {
        public Single x, y, width, height;

        public Rect(Single x, Single y, Single width, Single height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Object {
        /// <summary>
        /// The clone of a component is a new GameObject "name(Clone)" holding a component of its type.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            Component component = original as Component;
            GameObject clone = new GameObject(component.gameObject.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return (T)(Object)clone.AddComponent(component.GetType());
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            return EngineLoop.objects.SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object {
        public String name;
        public String tag = "Untagged";
        public Boolean activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(String name) {
            this.name = name;
            EngineLoop.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(Boolean value) {
            activeSelf = value;
        }

        public Boolean CompareTag(String tag) {
            return this.tag == tag;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the [RequireComponent] types first, then calls Awake; Start waits for the next frame.
        /// </summary>
        public Component AddComponent(Type type) {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(required.requiredComponent.IsInstanceOfType))
                    AddComponent(required.requiredComponent);
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            EngineLoop.Call(component, "Awake");
            if (component is MonoBehaviour script)
                EngineLoop.unstarted.Add(script);
            return component;
        }

        /// <summary>
        /// Calls the method, private too, on each script of this object, as OnTriggerEnter is delivered.
        /// </summary>
        public void SendMessage(String methodName, System.Object value) {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                EngineLoop.Call(script, methodName, value);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class Behaviour : Component {
        public Boolean enabled = true;
    }

    public class Collider : Component {
    }

    public class ParticleSystem : Component {
    }

    public class MonoBehaviour : Behaviour {
        public Coroutine StartCoroutine(IEnumerator routine) {
            return EngineLoop.Run(routine, this, null);
        }

        /// <summary>
        /// Calls the method with the value as its one argument; a method without that parameter is refused.
        /// </summary>
        public Coroutine StartCoroutine(String methodName, System.Object value) {
            return EngineLoop.Run((IEnumerator)EngineLoop.Call(this, methodName, value), this, methodName);
        }

        public void StopCoroutine(String methodName) {
            EngineLoop.Stop(c => c.owner == this && c.methodName == methodName);
        }

        public void StopCoroutine(Coroutine routine) {
            EngineLoop.Stop(c => c == routine);
        }
    }

    public sealed class Coroutine {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal String methodName;
        internal Double resumeAt;
        internal Boolean done;
    }

    public class WaitForSeconds {
        internal readonly Single seconds;

        public WaitForSeconds(Single seconds) {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// There is no time scale here, so real time is the simulated clock.
    /// </summary>
    public class WaitForSecondsRealtime : WaitForSeconds {
        public WaitForSecondsRealtime(Single time) : base(time) {
        }
    }

    /// <summary>
    /// The engine's player loop on a simulated clock: the objects, the scripts awaiting Start, the coroutines.
    /// </summary>
    public static class EngineLoop {
        private static Double time;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Runs Start of the scripts added since the last frame, moves the clock on, then resumes each
        /// coroutine whose wait is over; what this frame started waits for a later one.
        /// </summary>
        public static void PlayFrame(Single deltaTime) {
            List<Coroutine> waiting = coroutines.ToList();
            List<MonoBehaviour> starting = unstarted.ToList();
            unstarted.Clear();
            foreach (MonoBehaviour script in starting)
                if (Call(script, "Start") is IEnumerator routine)
                    Run(routine, script, null);
            time += deltaTime;
            foreach (Coroutine coroutine in waiting)
                if (coroutine.resumeAt <= time)
                    Step(coroutine);
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>
        /// Empties the scene, drops every coroutine and puts the device back online.
        /// </summary>
        public static void Reset() {
            objects.Clear();
            unstarted.Clear();
            coroutines.Clear();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        internal static Coroutine Run(IEnumerator routine, MonoBehaviour owner, String methodName) {
            Coroutine coroutine = new Coroutine { routine = routine, owner = owner, methodName = methodName };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void Stop(Predicate<Coroutine> match) {
            foreach (Coroutine coroutine in coroutines.FindAll(match))
                coroutine.done = true;
        }

        private static void Step(Coroutine coroutine) {
            if (coroutine.done || !coroutine.routine.MoveNext()) {
                coroutine.done = true;
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = time + (wait != null ? wait.seconds : 0);
        }

        internal static System.Object Call(System.Object target, String methodName, params System.Object[] args) {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(target, args);
        }
    }

    public static class Debug {
        public static void Log(System.Object message) {
            Console.WriteLine(message);
        }
    }

    public enum NetworkReachability {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application {
        /// <summary>
        /// The device's network; the example and tests set it.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// A device would open the browser; the stand-in writes the URL.
        /// </summary>
        public static void OpenURL(String url) {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public class Texture2D {
        public Int32 width;
        public Int32 height;
    }

    public class Sprite {
        public Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
            return new Sprite { rect = rect };
        }
    }

    /// <summary>
    /// Reads the bytes when made: file:// from disk, http(s):// over HTTP. Yielded, it resumes on a later frame.
    /// </summary>
    public class WWW {
        public readonly String error;
        private readonly Byte[] bytes;

        public WWW(String url) {
            try {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                    bytes = File.ReadAllBytes(uri.LocalPath);
                else
                    using (HttpClient client = new HttpClient())
                        bytes = client.GetByteArrayAsync(uri).Result;
            } catch (Exception e) {
                error = e.GetBaseException().Message;
            }
        }

        /// <summary>
        /// Width and height are read from the PNG header.
        /// </summary>
        public Texture2D texture {
            get {
                return new Texture2D {
                    width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)),
                    height = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20))
                };
            }
        }

        /// <summary>
        /// The bytes are managed memory here, so there is no native request to release.
        /// </summary>
        public void Dispose() {
        }
    }
}

namespace UnityEngine.UI {
    public class Image : Behaviour {
        public Sprite sprite;
    }

    public class Button : Behaviour {
        public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
    }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public class UnityEvent {
        private UnityAction calls;

        public void AddListener(UnityAction call) {
            calls += call;
        }

        public void Invoke() {
            calls?.Invoke();
        }
    }
}

namespace UnityEngine.Analytics {
    public static class Analytics {
        /// <summary>
        /// Writes the event to standard output in place of sending it.
        /// </summary>
        public static void CustomEvent(String customEventName, IDictionary<String, System.Object> eventData) {
            Console.WriteLine("Analytics " + customEventName + " " + String.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
        }
    }
}

namespace UnityEngine.SceneManagement {
    // Admob.cs imports this namespace; nothing in it is called.
    internal static class SceneManager {
    }
}
