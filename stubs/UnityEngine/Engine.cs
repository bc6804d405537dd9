// Stand-in for Unity: its objects, components and frame step, with only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // the components of type T on the live, active objects
        public static T[] FindObjectsOfType<T>() => GameObject.live.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();

        // the object goes once t seconds of game time have passed, before the next frame's scripts run
        public static void Destroy(Object obj, float t) => Engine.doomed[(GameObject)obj] = t;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => live.Find(o => o.activeSelf && o.name == name);
        /// <summary>
        /// Any tag string is accepted here; Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => live.Find(o => o.activeSelf && o.tag == tag);

        // calls the named method, with the value, on each script of this object
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
                script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // runs the script's own message method of that name, if it has one
        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Vector3 up => rotation * new Vector3(0, 1, 0);
    }

    // the engine's frame: each frame lasts 0.02 s, one fixed step at a time scale of 1
    public static class Engine
    {
        static float fixedSteps;
        internal static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();

        public static void Frame()
        {
            SceneManager.LoadPending();
            foreach (GameObject gameObject in doomed.Keys.ToList())
                if ((doomed[gameObject] -= 0.02f * Time.timeScale) <= 0)
                {
                    doomed.Remove(gameObject);
                    GameObject.live.Remove(gameObject);
                }
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>().Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            for (fixedSteps += Time.timeScale; fixedSteps >= 1; fixedSteps--)
                foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
                    script.Call("FixedUpdate");
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
                script.Call("Update");
            Input.EndFrame();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public enum KeyCode { Return, Escape, Space, R }

    // what the player does this frame; the host sets it
    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<int> buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>
        /// An axis never set reads 0 here; Unity throws for an axis that is not defined.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);

        public static void PressKey(KeyCode key) => keysDown.Add(key);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void SetMouseButton(int button, bool pressed) => (pressed ? buttonsDown : buttonsUp).Add(button);

        internal static void EndFrame()
        {
            keysDown.Clear();
            buttonsDown.Clear();
            buttonsUp.Clear();
        }
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        // one pixel a world unit, from the camera's position
        public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;
    }

    // no gravity and no motion: forces only change the velocity, with a mass of 1
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float seconds = mode == ForceMode2D.Impulse ? 1 : 0.02f;
            velocity = new Vector2(velocity.x + force.x * seconds, velocity.y + force.y * seconds);
        }
    }

    public enum ForceMode2D { Force, Impulse }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public static class Physics2D
    {
        // an active collider on a layer in the mask whose position lies in the box
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask) =>
            Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0
                && MathF.Abs(c.transform.position.x - point.x) <= size.x / 2 && MathF.Abs(c.transform.position.y - point.y) <= size.y / 2);
    }

    // no animations: it only keeps the state last played, whose clip is named as the state less its layer
    public class Animator : Component
    {
        string state = "";

        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) =>
            new[] { new AnimatorClipInfo { clip = new AnimationClip { name = state.Substring(state.LastIndexOf('.') + 1) } } };
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    public class AnimationClip : Object { }

    public class SpriteRenderer : Component { }

    // plays nothing: it keeps the clips it was asked to play
    public class AudioSource : Component
    {
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // no assets ship: a load hands back a blank placeholder named after the path
    public static class Resources
    {
        /// <summary>
        /// Unity returns null when no asset is at the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }
}
