// Stand-in for the game engine (UnityEngine): its objects, components and player loop, with only
// the members that the game's scripts call, plus the calls that the host makes to build scenes and
// run frames. It is not the engine: nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Puts a copy of the prefab into the scene as "NAME(Clone)", each script a copy of
        /// the prefab's with its field values.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Removes the object from the scene at the end of the frame.</summary>
        public static void Destroy(GameObject obj)
        {
            if (obj != null)
            {
                Engine.destroyed.Add(obj);
            }
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Makes an object in the current scene, or a prefab that only Instantiate copies
        /// into a scene.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!prefab)
            {
                SceneManager.objects.Add(this);
            }
        }

        public Transform transform
        {
            get { return GetComponent<Transform>(); }
        }

        /// <summary>A RectTransform takes the place of the plain Transform.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is Transform)
            {
                components.RemoveAll(c => c is Transform);
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Live objects of the current scene only.</summary>
        public static GameObject Find(string name)
        {
            return SceneManager.objects.Find(o => o.name == name);
        }

        /// <summary>Calls the method of that name, public or private, on each script of the object.</summary>
        public void SendMessage(string methodName)
        {
            if (!Engine.Call(this, methodName))
            {
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    /// <summary>Objects have no parents here, so the local position is the position.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }

        /// <summary>Turns about the object's own axes, by degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    public class RectTransform : Transform
    {
    }

    public static class Time
    {
        public static float deltaTime;
        public static int frameCount;
    }

    /// <summary>The player loop. Whoever runs a frame (the host, or a test) gives its length.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        /// <summary>What a service finishes at the end of the frame that it was asked in.</summary>
        internal static readonly List<Action> endOfFrame = new List<Action>();

        /// <summary>Start once on each new script in the order the objects were made, then Update on
        /// every script, then the physics, then the frame's destroys, then what the services finish,
        /// then a scene load asked for.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.frameCount++;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject obj in SceneManager.objects)
            {
                foreach (Component component in obj.components)
                {
                    if (component is MonoBehaviour script)
                    {
                        scripts.Add(script);
                    }
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "Update");
            }
            Physics.Step(deltaTime);
            foreach (GameObject obj in destroyed)
            {
                SceneManager.objects.Remove(obj);
            }
            destroyed.Clear();
            List<Action> finished = new List<Action>(endOfFrame);
            endOfFrame.Clear();
            finished.ForEach(action => action());
            SceneManager.LoadPending();
        }

        internal static bool Call(GameObject obj, string methodName, params object[] args)
        {
            bool found = false;
            foreach (Component component in obj.components.ToArray())
            {
                if (component is MonoBehaviour script)
                {
                    found |= Call(script, methodName, args);
                }
            }
            return found;
        }

        static bool Call(MonoBehaviour script, string methodName, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Each scene is built by the builder that the host registered for its name.</summary>
    public static class SceneManager
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string activeSceneName { get; private set; }
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;

        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        /// <summary>Carried out at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            objects.Clear();
            Physics.Reset();
            activeSceneName = pending;
            pending = null;
            builders[activeSceneName]();
        }
    }
}
