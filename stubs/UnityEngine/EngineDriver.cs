// Stand-in for Unity's player loop: the example and the tests drive the scene through it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames as Unity does, presses keys and mouse buttons for the next frame, and clears the
    /// scene.
    /// </summary>
    public static class EngineDriver
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        internal static HashSet<object> pressed = new HashSet<object>();
        internal static HashSet<object> down = new HashSet<object>();
        internal static int? sceneToLoad;
        static int frame;

        /// <summary>
        /// The key goes down in the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// The mouse button goes down in the next frame.
        /// </summary>
        public static void Click(int button)
        {
            pressed.Add(button);
        }

        /// <summary>
        /// Empties the scene and starts the clock again from zero.
        /// </summary>
        public static void Clear()
        {
            scene.Clear();
            routines.Clear();
            invokes.Clear();
            doomed.Clear();
            pressed.Clear();
            sceneToLoad = null;
            SceneManager.activeIndex = 0;
            Time.time = 0;
        }

        /// <summary>
        /// One frame: Start, Update, due coroutines, due Invoke calls, then destroyed objects go and a
        /// requested scene load happens.
        /// </summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.time += seconds;
            down = pressed;
            pressed = new HashSet<object>();

            var live = scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>()
                .Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in live)
                if (b.gameObject.activeSelf && b.enabled)
                    Call(b, "Update");

            foreach (Coroutine c in routines.ToArray())
                if (!c.stopped && c.frame < frame && Time.time >= c.due)
                    Step(c);

            foreach (var invoke in invokes.Where(i => Time.time >= i.due).ToList())
            {
                invokes.Remove(invoke);
                Call(invoke.owner, invoke.method);
            }

            if (sceneToLoad != null)
            {
                doomed.UnionWith(scene.Where(g => !g.kept));
                SceneManager.activeIndex = sceneToLoad.Value;
                sceneToLoad = null;
            }
            foreach (GameObject g in doomed.ToList())
                Remove(g);
            doomed.Clear();
            routines.RemoveAll(c => c.stopped || c.owner.gameObject.gone);
            invokes.RemoveAll(i => i.owner.gameObject.gone);
            down.Clear();
        }

        static void Remove(GameObject g)
        {
            g.gone = true;
            scene.Remove(g);
            foreach (Transform child in g.transform.children)
                Remove(child.gameObject);
        }

        internal static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                c.stopped = true;
                return;
            }
            c.frame = frame;
            c.due = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal static void Call(object target, string method, object value = null)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
