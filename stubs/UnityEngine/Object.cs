// Stand-in for Unity: the scene's objects, components and behaviours. It draws nothing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything a scene holds.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Returns an active copy of a GameObject, or of a component's GameObject with the matching
        /// component; each component's fields are copied and Awake runs at once.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            for (int i = 1; i < source.components.Count; i++)
            {
                var clone = (Component)source.components[i].MemberwiseClone();
                clone.gameObject = copy;
                clone.started = false;
                copy.components.Add(clone);
            }
            foreach (Component c in copy.components.ToArray())
                EngineDriver.Call(c, "Awake");
            if (original is GameObject)
                return (T)(Object)copy;
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        /// <summary>
        /// Removes the object and its children at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            EngineDriver.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool gone;
        public string tag;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            EngineDriver.scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform => (Transform)components[0];

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adds a component; its Awake runs at once when this object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
                EngineDriver.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default(T);
        }

        /// <summary>
        /// Calls the named method on every component that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                EngineDriver.Call(c, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return EngineDriver.scene.Find(g => g.activeSelf && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineDriver.scene.Find(g => g.activeSelf && g.tag == tag);
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Base of the game's scripts: the frame loop calls their Start and Update.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine at once up to its first yield, then on later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            EngineDriver.routines.Add(coroutine);
            EngineDriver.Step(coroutine);
            return coroutine;
        }

        /// <summary>
        /// Stops the coroutine that was started with this same enumerator.
        /// </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in EngineDriver.routines)
                if (c.routine == routine)
                    c.stopped = true;
        }

        /// <summary>
        /// Stops this behaviour's running coroutines; a caller among them ends at its next yield.
        /// </summary>
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineDriver.routines)
                if (c.owner == this)
                    c.stopped = true;
        }

        public void Invoke(string methodName, float time)
        {
            EngineDriver.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool stopped;
        internal int frame;
        internal float due;
    }
}
