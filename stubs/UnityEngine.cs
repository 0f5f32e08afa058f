// Stand-in for Unity, and for the parts of uGUI, TextMeshPro and URP's Light2D that the scripts use:
// only the members that they call, and the engine's part (Engine) on simulated time.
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
        internal bool destroyed;

        // A destroyed object tests false and equals null, as the scripts' checks expect.
        public static implicit operator bool(Object target) => target is not null && !target.destroyed;
        public static bool operator ==(Object left, Object right) => left ? ReferenceEquals(left, right) : !right;
        public static bool operator !=(Object left, Object right) => !(left == right);
        public override bool Equals(object other) => other is Object target && this == target;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object target)
        {
            // Takes effect at once, so the object and its components test false straight away;
            // Unity delays destruction until after the current Update loop.
            target.destroyed = true;
            if (target is GameObject gameObject)
            {
                Engine.objects.Remove(gameObject);
                gameObject.components.ForEach(component => component.destroyed = true);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;
        public static GameObject Find(string name) => Engine.objects.Find(gameObject => gameObject.name == name);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is called here, unlike Unity, which calls them during
            // AddComponent; Start runs at the next Step.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Delivered even once this object is destroyed, so both objects of a contact get theirs.
        public void SendMessage(string methodName, object value) => Array.ForEach(components.ToArray(), component => Engine.Call(component, methodName, value));
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public new string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName, null));
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> waiting = new();
        static float time;

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (var behaviour in Behaviours().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            // FixedUpdate runs exactly once per Step with the same deltaTime, while Unity runs it
            // on a fixed timestep, zero or more times per frame.
            foreach (var methodName in new[] { "FixedUpdate", "Update" })
            {
                // An object destroyed earlier in the frame gets no more callbacks.
                foreach (var behaviour in Behaviours().Where(behaviour => behaviour))
                {
                    Call(behaviour, methodName, null);
                }
            }
            foreach (var coroutine in waiting.Where(coroutine => coroutine.wake <= time).ToArray())
            {
                waiting.Remove(coroutine);
                Resume(coroutine.owner, coroutine.routine);
            }
            Input.buttonsDown.Clear();
        }

        // Contacts, as physics reports them to both objects.
        public static void Trigger(GameObject first, GameObject second)
        {
            first.SendMessage("OnTriggerEnter2D", second.GetComponent<Collider2D>());
            second.SendMessage("OnTriggerEnter2D", first.GetComponent<Collider2D>());
        }

        public static void Collide(GameObject first, GameObject second)
        {
            first.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = second });
            second.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = first });
        }

        static MonoBehaviour[] Behaviours() => objects.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToArray();

        // An exception in a script is logged and the frame goes on, as in the engine.
        internal static object Call(Component target, string methodName, object value)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogError(exception.InnerException);
                return null;
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (owner && routine.MoveNext())
                {
                    waiting.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
                }
            }
            catch (Exception exception)
            {
                Debug.LogError(exception);
            }
        }
    }

    public class WaitForSeconds(float seconds)
    {
        internal readonly float seconds = seconds;
    }

    public class SerializeField : Attribute;

    public static class Debug
    {
        public static readonly List<string> messages = new();
        public static void Log(object message) => messages.Add(message?.ToString());

        public static void LogError(object message) => Log(message);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    // State that the host sets: a button pressed lasts one frame.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new();
        public static readonly HashSet<string> buttonsDown = new();
        public static bool anyKey;
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
    }

    public struct Color(float r, float g, float b, float a)
    {
        public float r = r, g = g, b = b, a = a;
    }

    public struct Vector2(float x, float y)
    {
        public float x = x, y = y;
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 operator *(Vector2 vector, float scale) => new Vector2(vector.x * scale, vector.y * scale);
        public static implicit operator Vector2(Vector3 vector) => new Vector2(vector.x, vector.y);
    }

    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// No gravity and no movement: velocity changes only when set or through AddForce, unlike
        /// Unity's Rigidbody2D.
        /// </summary>
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
    }

    public class Collider2D : Component;

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> parameters = new();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name);
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene asked for last, by name or index, for the host to build.
        public static string lastLoaded;

        /// <summary>
        /// The build index is kept as its digits; no build list maps it to a scene.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex.ToString());

        public static void LoadScene(string sceneName)
        {
            // Unity finishes a LoadScene in the next frame; here every object is destroyed at once
            // and only the name is kept for the host.
            Array.ForEach(Engine.objects.ToArray(), Object.Destroy);
            lastLoaded = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    public class Light2D : Component
    {
        public float pointLightOuterRadius = 1;
    }
}
