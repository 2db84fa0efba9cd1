// Stands in for the Unity engine: objects, components and the player loop, written from what the scripts in src/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones the whole GameObject of a component into the scene and returns the clone's matching component.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var component = (Component)(Object)original;
            var prefab = component.gameObject;
            var clone = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var c in prefab.components.Skip(1))
                clone.Add((Component)c.MemberwiseClone());
            return (T)(Object)clone.components[prefab.components.IndexOf(component)];
        }

        /// <summary>
        /// Only a GameObject can be passed here, because a component fails the cast; Unity's
        /// Destroy would remove just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => PlayerLoop.destroys.Add(((GameObject)obj, Time.time + t));

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => PlayerLoop.scene.SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool inScene;

        /// <summary>A prefab stays outside the scene: it is never updated, only cloned.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            inScene = !prefab;
            if (inScene) PlayerLoop.scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (inScene) PlayerLoop.Added(component);
            return component;
        }

        public static GameObject Find(string name) => PlayerLoop.scene.FirstOrDefault(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.scene.FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(new PlayerLoop.Coroutine { owner = this, routine = routine });
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent
        {
            get => parentTransform;
            // Only the parent link changes here: positions stay world values and children do not
            // follow their parent, unlike in Unity.
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        /// <summary>Turns about the local axes.</summary>
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    /// <summary>The host calls Frame once for each frame of 0.02 s, holding the keys it names.</summary>
    public static class PlayerLoop
    {
        internal class Coroutine { public MonoBehaviour owner; public IEnumerator routine; public float resume; }

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();
        internal static int frame;
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Component> starting = new List<Component>();
        static List<Component> waking; // while a scene is built, Awake waits until all its objects stand

        public static void Frame(params string[] keys)
        {
            Input.Hold(keys);
            Starts();
            // FixedUpdate runs exactly once per frame here, whereas Unity may run it several times
            // or not at all in a frame.
            Each("FixedUpdate");
            Physics();
            Starts();
            Each("Update");
            foreach (var c in coroutines.Where(c => Time.time >= c.resume).ToList()) Resume(c);
            foreach (var d in destroys.Where(d => Time.time >= d.time).ToList())
            {
                destroys.Remove(d);
                scene.Remove(d.obj);
                d.obj.inScene = false;
            }
            SceneManager.LoadPending();
            frame++;
        }

        internal static void Build(Action build)
        {
            scene.ForEach(o => o.inScene = false);
            scene.Clear();
            destroys.Clear();
            coroutines.Clear();
            starting.Clear();
            waking = new List<Component>();
            build();
            var built = waking;
            waking = null;
            built.ForEach(Wake);
        }

        internal static void Added(Component component)
        {
            if (waking != null) waking.Add(component);
            else Wake(component);
        }

        static void Wake(Component component)
        {
            Send(component, "Awake");
            Send(component, "OnEnable");
            if (component is MonoBehaviour) starting.Add(component);
        }

        internal static void Resume(Coroutine c)
        {
            coroutines.Remove(c);
            if (c.owner.gameObject.inScene && c.routine.MoveNext())
            {
                // Every yielded value must be a WaitForSeconds: yielding null throws here, whereas
                // Unity waits one frame.
                c.resume = Time.time + ((WaitForSeconds)c.routine.Current).seconds;
                coroutines.Add(c);
            }
        }

        static void Starts()
        {
            var now = starting;
            starting = new List<Component>();
            foreach (var c in now.Where(c => c.gameObject.inScene)) Send(c, "Start");
        }

        static void Each(string message)
        {
            foreach (var c in scene.ToList().SelectMany(o => o.components.ToList()).OfType<Behaviour>())
                if (c.enabled && c.gameObject.inScene) Send(c, message);
        }

        /// <summary>Moves each body by its velocity under gravity; on its first touch it stops and both objects hear of it.</summary>
        static void Physics()
        {
            var colliders = Object.FindObjectsOfType<BoxCollider2D>();
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>().Where(b => !b.stopped))
            {
                body.velocity.y -= 9.81f * Time.deltaTime;
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
                var box = body.GetComponent<BoxCollider2D>();
                foreach (var other in colliders.Where(o => box != null && o != box && box.Touches(o)))
                {
                    body.stopped = true;
                    body.velocity = new Vector2(0, 0);
                    SendAll(body.gameObject, new Collision2D { gameObject = other.gameObject });
                    SendAll(other.gameObject, new Collision2D { gameObject = body.gameObject });
                }
            }
        }

        static void SendAll(GameObject target, Collision2D collision)
        {
            foreach (var c in target.components.ToList()) Send(c, "OnCollisionEnter2D", collision);
        }

        static void Send(Component component, string message, params object[] args) =>
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
    }
}
