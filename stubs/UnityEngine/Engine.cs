// Stand-in for Unity's player loop, written for this game: the scene's roots, the behaviours and
// their messages (found by name whatever their access), coroutines, and one frame at a time:
// input, Start, Update, coroutines, a physics step, LateUpdate, visibility, end of frame, destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<Transform> Roots = new List<Transform>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static bool InFrame;

        internal static IEnumerable<Component> SceneComponents()
        {
            var result = new List<Component>();
            foreach (Transform root in Roots.ToList())
            {
                result.AddRange(root.gameObject.GetComponentsInChildren<Component>(false));
            }
            return result;
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            if (!behaviour.registered)
            {
                behaviour.registered = true;
                behaviours.Add(behaviour);
            }
        }

        private static readonly string[] frameMessages = { "Start", "Update", "LateUpdate", "OnBecameVisible", "OnBecameInvisible" };
        private static readonly Dictionary<Type, MethodInfo[]> frameMethods = new Dictionary<Type, MethodInfo[]>();

        /// <summary>
        /// The messages sent every frame, looked up once per type.
        /// </summary>
        private static MethodInfo FrameMessage(MonoBehaviour behaviour, int index)
        {
            Type type = behaviour.GetType();
            if (!frameMethods.TryGetValue(type, out MethodInfo[] methods))
            {
                methods = frameMessages.Select(m => FindMessage(type, m)).ToArray();
                frameMethods[type] = methods;
            }
            return methods[index];
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            var key = (type, name);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract)
                        .OrderByDescending(m => m.GetParameters().Length)
                        .FirstOrDefault();
                    if (method != null)
                    {
                        break;
                    }
                }
                messages[key] = method;
            }
            return method;
        }

        /// <summary>
        /// The objects of live behaviours that have any of the given messages.
        /// </summary>
        internal static List<GameObject> VisibilityListeners()
        {
            return behaviours.Where(b => !b.destroyed && (FrameMessage(b, 3) != null || FrameMessage(b, 4) != null))
                .Select(b => b.gameObject).Distinct().ToList();
        }

        /// <summary>
        /// Calls the message if the behaviour has it; an exception is logged and the caller goes on.
        /// An IEnumerator result (an IEnumerator Start) runs as a coroutine.
        /// </summary>
        internal static void Send(MonoBehaviour behaviour, string name, object[] args = null)
        {
            Invoke(behaviour, FindMessage(behaviour.GetType(), name), args);
        }

        private static void Invoke(MonoBehaviour behaviour, MethodInfo method, object[] args = null)
        {
            if (method == null || behaviour.destroyed)
            {
                return;
            }
            object[] actual = method.GetParameters().Length == 0 ? null : (args ?? new object[] { null });
            try
            {
                object result = method.Invoke(behaviour, actual);
                if (result is IEnumerator routine)
                {
                    StartCoroutine(behaviour, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        /// <summary>
        /// Wakes every behaviour of an object that has just become active in the hierarchy: Awake
        /// once, followed by OnApplicationPause(false) as Unity sends it while initialising, then
        /// OnEnable for the enabled ones.
        /// </summary>
        internal static void Wake(GameObject go)
        {
            foreach (Component component in go.components.ToList())
            {
                if (component is MonoBehaviour behaviour && !behaviour.destroyed)
                {
                    Register(behaviour);
                    if (!go.activeInHierarchy)
                    {
                        return;
                    }
                    WakeBehaviour(behaviour);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf && go.activeInHierarchy)
                {
                    Wake(child.gameObject);
                }
            }
        }

        internal static void WakeBehaviour(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
                Send(behaviour, "OnApplicationPause", new object[] { false });
            }
            if (behaviour.enabled && !behaviour.enabledState && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.enabledState = true;
                Send(behaviour, "OnEnable");
            }
        }

        internal static void DisableBehaviour(MonoBehaviour behaviour)
        {
            if (behaviour.enabledState)
            {
                behaviour.enabledState = false;
                Send(behaviour, "OnDisable");
            }
        }

        /// <summary>
        /// An object that has stopped being active in the hierarchy: OnDisable for its enabled
        /// behaviours and every coroutine on it and below stops.
        /// </summary>
        internal static void Sleep(GameObject go)
        {
            foreach (Component component in go.components.ToList())
            {
                if (component is MonoBehaviour behaviour)
                {
                    DisableBehaviour(behaviour);
                    StopAllCoroutines(behaviour);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Sleep(child.gameObject);
                }
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!destroyQueue.Contains(obj))
            {
                destroyQueue.Add(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    Sleep(go);
                }
                MarkDestroyed(go);
                go.transform.AttachTo(null);
                Roots.Remove(go.transform);
            }
            else if (obj is Component component)
            {
                if (component is Transform)
                {
                    // A Transform is skipped silently; Unity refuses it too, but logs an error.
                    return;
                }
                if (component is MonoBehaviour behaviour)
                {
                    DisableBehaviour(behaviour);
                    StopAllCoroutines(behaviour);
                    if (behaviour.awoken)
                    {
                        Send(behaviour, "OnDestroy");
                    }
                    behaviours.Remove(behaviour);
                }
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                MarkDestroyed(child.gameObject);
            }
            foreach (Component component in go.components.ToList())
            {
                if (component is MonoBehaviour behaviour)
                {
                    StopAllCoroutines(behaviour);
                    if (behaviour.awoken)
                    {
                        Send(behaviour, "OnDestroy");
                    }
                    behaviours.Remove(behaviour);
                }
                component.destroyed = true;
            }
            go.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // Nothing checks that the owner is active, whereas Unity logs an error and starts no
            // coroutine on an inactive object.
            var coroutine = new Coroutine { root = routine, owner = owner };
            coroutine.stack.Push(routine);
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && c.root == routine).ToList())
            {
                c.finished = true;
                coroutines.Remove(c);
            }
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner).ToList())
            {
                c.finished = true;
                coroutines.Remove(c);
            }
        }

        /// <summary>
        /// Runs the coroutine to its next yield and records what it waits for.
        /// </summary>
        private static void Step(Coroutine coroutine)
        {
            while (!coroutine.finished)
            {
                IEnumerator top = coroutine.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    coroutine.stack.Clear();
                }
                if (coroutine.finished)
                {
                    return;
                }
                if (!more)
                {
                    if (coroutine.stack.Count > 0)
                    {
                        coroutine.stack.Pop();
                    }
                    if (coroutine.stack.Count == 0)
                    {
                        coroutine.finished = true;
                        coroutines.Remove(coroutine);
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    coroutine.stack.Push(nested);
                    continue;
                }
                coroutine.waitingFor = current;
                coroutine.yieldFrame = Time.frameCount;
                if (current is WaitForSeconds wait)
                {
                    coroutine.resumeTime = Time.time + wait.seconds;
                }
                return;
            }
        }

        private static bool Ready(Coroutine coroutine, bool endOfFrame)
        {
            object wait = coroutine.waitingFor;
            if (wait is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame)
            {
                return false;
            }
            if (wait is WaitForSeconds)
            {
                return Time.time >= coroutine.resumeTime;
            }
            if (wait is Coroutine other)
            {
                return other.finished;
            }
            // Any other yield, WaitForFixedUpdate included, resumes in a later frame's coroutine
            // pass. Unity resumes WaitForFixedUpdate after the next physics step.
            return Time.frameCount > coroutine.yieldFrame;
        }

        private static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.finished && coroutines.Contains(coroutine) && Ready(coroutine, endOfFrame))
                {
                    Step(coroutine);
                }
            }
        }

        private static readonly List<Action> later = new List<Action>();

        /// <summary>
        /// Runs the action at the start of the next frame, as a service answers a request.
        /// </summary>
        internal static void Later(Action action)
        {
            later.Add(action);
        }

        private static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.enabledState && b.gameObject.activeInHierarchy;
        }

        private static void RunStarts()
        {
            bool again = true;
            while (again)
            {
                again = false;
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    if (!behaviour.started && Live(behaviour))
                    {
                        behaviour.started = true;
                        again = true;
                        Invoke(behaviour, FrameMessage(behaviour, 0));
                    }
                }
            }
        }

        private static void Call(int message)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                MethodInfo method = FrameMessage(behaviour, message);
                if (method != null && behaviour.started && Live(behaviour))
                {
                    Invoke(behaviour, method);
                }
            }
        }

        /// <summary>
        /// Sends a message to every live behaviour, as Unity does for OnApplicationPause/Quit.
        /// </summary>
        internal static void Broadcast(string message, object[] args)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToList())
            {
                if (!behaviour.destroyed && behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, message, args);
                }
            }
        }

        internal static void Frame(float unscaledDelta)
        {
            InFrame = true;
            Time.BeginFrame(unscaledDelta);
            Input.BeginFrame();
            foreach (Action action in later.ToArray())
            {
                later.Remove(action);
                action();
            }
            RunStarts();
            Call(1);
            ResumeCoroutines(false);
            // Physics steps here, after Update and the coroutines; in Unity the physics step and
            // FixedUpdate come before Update.
            Physics.Simulate(Time.deltaTime);
            Call(2);
            Renderer.UpdateVisibility();
            ResumeCoroutines(true);
            foreach (Object obj in destroyQueue.ToList())
            {
                DestroyNow(obj);
            }
            destroyQueue.Clear();
            InFrame = false;
        }
    }
}
