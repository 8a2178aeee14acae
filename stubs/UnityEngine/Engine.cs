// Plain stand-in for the Unity engine, written for this project; not the engine.
// The player loop, and the small surface its host needs: run frames, say what the mouse is over,
// press and release the mouse button and keys, register a scene builder per build index.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The length of a frame and of the fixed step, in seconds.</summary>
        public const float FrameTime = 0.02f;

        /// <summary>The scene builders, by build index.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

        /// <summary>The object the mouse is over, or null.</summary>
        public static GameObject MouseOver;

        public static bool HasQuit { get; internal set; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly HashSet<string> keysDown = new HashSet<string>();
        internal static bool mouseUp;
        internal static int? sceneToLoad;
        internal static double time, realTime;
        static double fixedTime;
        static GameObject mouseWasOver;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
        }

        public static void ReleaseMouse() => mouseUp = true;

        public static void PressKey(string key) => keysDown.Add(key);

        /// <summary>Runs one frame of FrameTime seconds, scaled by Time.timeScale.</summary>
        public static void Frame()
        {
            time += FrameTime * Time.timeScale;
            realTime += FrameTime;

            SendAll(Behaviours(), "Start");
            while (fixedTime + FrameTime <= time + 1e-9)
            {
                fixedTime += FrameTime;
                SendAll(Behaviours(), "FixedUpdate");
            }

            if (MouseOver != mouseWasOver)
            {
                SendMouse(mouseWasOver, "OnMouseExit");
                mouseWasOver = MouseOver;
                SendMouse(MouseOver, "OnMouseEnter");
            }
            SendMouse(MouseOver, "OnMouseOver");

            SendAll(Behaviours(), "Update");

            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner.gameObject.activeInHierarchy || routine.resumeAt <= time + 1e-6)
                    Step(routine);
            }

            mouseUp = false;
            keysDown.Clear();
            foreach (GameObject gameObject in destroyQueue)
            {
                gameObject.destroyed = true;
                if (gameObject.transform.parent != null)
                    gameObject.transform.parent.children.Remove(gameObject.transform);
                roots.Remove(gameObject);
            }
            destroyQueue.Clear();

            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                roots.ForEach(root => root.destroyed = true);
                roots.Clear();
                routines.Clear();
                MouseOver = mouseWasOver = null;
                Scenes[index]();
            }
        }

        /// <summary>The objects active in the hierarchy, parents before their children, in sibling order.</summary>
        public static IEnumerable<GameObject> ActiveObjects() => roots.ToList().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
                yield break;
            yield return gameObject;
            foreach (Transform child in gameObject.transform)
            {
                foreach (GameObject found in Tree(child.gameObject))
                    yield return found;
            }
        }

        static List<MonoBehaviour> Behaviours() => ActiveObjects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Messages are found by name, public or private. Start goes once to a behaviour that has not
        // started; the others only to started ones. Inactive and destroyed objects, and disabled
        // behaviours, get none.
        static void SendAll(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.gameObject.activeInHierarchy || !behaviour.enabled || behaviour.started != (message != "Start"))
                    continue;
                behaviour.started = true;
                MethodInfo method = Message(behaviour.GetType(), message);
                try
                {
                    method?.Invoke(behaviour, null);
                }
                catch (TargetInvocationException e)
                {
                    LogException(e.InnerException, behaviour, message);
                }
            }
        }

        static void SendMouse(GameObject gameObject, string message)
        {
            if (gameObject != null)
                SendAll(gameObject.components.OfType<MonoBehaviour>().ToList(), message);
        }

        static MethodInfo Message(Type type, string message)
        {
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                messages[(type, message)] = method;
            }
            return method;
        }

        static void LogException(Exception e, MonoBehaviour behaviour, string where)
        {
            Debug.Log(e.GetType().Name + " in " + behaviour.GetType().Name + "." + where + ": " + e.Message);
        }

        /// <summary>Runs a coroutine to its next yield; a WaitForSeconds resumes it after that much scaled time.</summary>
        internal static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.owner.gameObject.activeInHierarchy)
                return;
            try
            {
                if (!routine.body.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                LogException(e, routine.owner, "coroutine");
                return;
            }
            routine.resumeAt = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }
    }
}
