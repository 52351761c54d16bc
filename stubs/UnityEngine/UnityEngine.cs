// Stands in for the Unity engine: only what Plural Confusion calls; renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// The copy keeps the original's name, ignores rotation and starts active even when the
        /// original is inactive; Unity adds "(Clone)" to the name, applies the rotation and keeps
        /// the active state.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag, transform = { position = position } };
            foreach (var clone in original.components.Select(c => (Component)c.MemberwiseClone()))
            {
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Removes the object at once; Unity destroys it only after the current frame's update.
        /// </summary>
        public static void Destroy(GameObject obj) => SceneManager.objects.Remove(obj);
    }

    public class GameObject : Object
    {
        public string name, tag;
        public Transform transform = new();
        public bool activeSelf = true;
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string tag) => SceneManager.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate) => SceneManager.invocations.Add((this, methodName, Time.time + time, repeatRate));
        public void CancelInvoke() => SceneManager.invocations.RemoveAll(i => i.behaviour == this);

        internal void Send(string methodName, params object[] args)
        {
            if (args.OfType<Component>().Append(this).All(c => c.gameObject.activeSelf && SceneManager.objects.Contains(c.gameObject)))
            {
                GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
            }
        }
    }

    public class Transform
    {
        public Vector3 position;
        internal double angle;
        /// <summary>
        /// Only the y angle is kept, added as radians; Unity rotates about all three axes.
        /// </summary>
        public void Rotate(float x, float y, float z) => angle += y * Math.PI / 180;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public float this[int index] => index == 0 ? x : index == 1 ? y : z;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            var step = maxDistanceDelta / (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            return step >= 1 ? target : new Vector3(current.x + dx * step, current.y + dy * step, current.z + dz * step);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public class Collider : Component
    {
        public Vector3 size;
    }

    [Flags]
    public enum RigidbodyConstraints { FreezeRotationX = 1, FreezeRotationY = 2, FreezeRotationZ = 4 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Animator : Component
    {
        internal float forward;
        /// <summary>
        /// dampTime is ignored and only "Forward" is stored, for Frame to move the object; Unity
        /// damps the value over time.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => forward = name == "Forward" ? value : forward;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static HashSet<string> keys = new();
        public static void Press(string name) => keys.Add(name);
        public static bool GetKeyDown(string name) => keys.Contains(name);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLower());
    }

    public static class Time
    {
        public static float deltaTime;
        internal static double time;
    }

    public static class Random
    {
        static System.Random random = new();
        public static float value => (float)random.NextDouble();
        public static int Range(int min, int max) => random.Next(min, max);
        public static void InitState(int seed) => random = new System.Random(seed);
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Application
    {
        public static bool hasQuit;
        /// <summary>
        /// Only sets a flag that Program.Main checks; Unity closes the player.
        /// </summary>
        public static void Quit() => hasQuit = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<string> sceneBuilder;
        public static List<GameObject> objects = new();
        internal static List<(MonoBehaviour behaviour, string methodName, double due, float repeatRate)> invocations = new();
        static HashSet<(GameObject, GameObject)> contacts = new();

        /// <summary>
        /// Rebuilds the scene at once; Unity finishes loading in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            objects.Clear();
            invocations.Clear();
            sceneBuilder(sceneName);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            // FixedUpdate runs once per frame whatever deltaTime is, unlike Unity's fixed
            // timestep.
            Behaviours().ForEach(b => b.Send("FixedUpdate"));
            var touching = Active().Where(o => o.GetComponent<Rigidbody>() != null).SelectMany(body => Active().Where(box => Inside(body, box)).Select(box => (box, body))).ToHashSet();
            foreach (var (box, body) in touching)
            {
                foreach (var behaviour in box.components.OfType<MonoBehaviour>())
                {
                    if (!contacts.Contains((box, body)))
                    {
                        behaviour.Send("OnTriggerEnter", body.GetComponent<Collider>());
                    }
                    behaviour.Send("OnTriggerStay", body.GetComponent<Collider>());
                }
            }
            contacts = touching;
            Behaviours().ForEach(b => b.Send("Update"));
            for (int i = invocations.Count - 1; i >= 0; i--)
            {
                var invocation = invocations[i];
                if (invocation.due <= Time.time)
                {
                    invocations[i] = invocation with { due = invocation.due + invocation.repeatRate };
                    invocation.behaviour.Send(invocation.methodName);
                }
            }
            foreach (var animator in Active().Select(o => o.GetComponent<Animator>()).Where(a => a != null))
            {
                var step = animator.forward * deltaTime;
                animator.transform.position.x += (float)(Math.Sin(animator.transform.angle) * step);
                animator.transform.position.z += (float)(Math.Cos(animator.transform.angle) * step);
            }
            Input.keys.Clear();
        }

        static List<GameObject> Active() => objects.Where(o => o.activeSelf).ToList();
        static List<MonoBehaviour> Behaviours() => Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Inside(GameObject body, GameObject box)
        {
            var size = box.GetComponent<Collider>()?.size;
            return box != body && size != null && Enumerable.Range(0, 3).All(i => Math.Abs(body.transform.position[i] - box.transform.position[i]) <= size.Value[i] / 2);
        }
    }
}
