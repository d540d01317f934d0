// Stand-in for the Unity player loop: the frame clock, Start/Update, coroutines, Invoke and the UniRx timer clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal sealed record Pending(MonoBehaviour target, string method, double at);

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Component> all = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static HistoricalScheduler scheduler = new HistoricalScheduler();
        internal static double clock;
        internal static long frame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> Roots => roots.Where(r => !r.destroyed).ToArray();

        public static void Step(float deltaTime = 1f / 30f)
        {
            frame++;
            clock += deltaTime;
            Time.deltaTime = deltaTime;
            for (int i = 0; i < all.Count; i++)
            {
                if (all[i] is MonoBehaviour m && !m.started && m.awoken && Live(m) && m.enabled)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            foreach (Component c in all.ToArray())
            {
                if (c is MonoBehaviour m && m.started && Live(m) && m.enabled)
                {
                    // Only Start and Update are called here; Unity also runs FixedUpdate,
                    // LateUpdate and OnGUI, none of which ever run in this stub.
                    Call(m, "Update");
                }
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!Live(co.owner))
                {
                    coroutines.Remove(co);
                }
                else if (co.Ready() && !co.Step())
                {
                    coroutines.Remove(co);
                }
            }
            foreach (Pending p in invokes.Where(p => p.at <= clock).OrderBy(p => p.at).ToArray())
            {
                invokes.Remove(p);
                if (!p.target.destroyed)
                {
                    Call(p.target, p.method);
                }
            }
            AdvanceTimers();
            Input.Clear();
            all.RemoveAll(c => c.destroyed);
        }

        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                Object.Destroy(root);
            }
            roots.Clear();
            all.Clear();
            coroutines.Clear();
            invokes.Clear();
            scheduler = new HistoricalScheduler();
            clock = 0;
            frame = 0;
            Time.deltaTime = 0;
            Input.Clear();
            SceneManagement.SceneManager.scenes.Clear();
            AndroidPlugins.Reset();
        }

        static void AdvanceTimers()
        {
            DateTimeOffset target = DateTimeOffset.MinValue + TimeSpan.FromSeconds(clock);
            for (int tries = 0; tries < 1000; tries++)
            {
                try
                {
                    scheduler.AdvanceTo(target);
                    return;
                }
                catch (Exception e)
                {
                    scheduler.Stop();
                    LogException(e);
                }
            }
        }

        static bool Live(MonoBehaviour m) => m != null && m.gameObject != null && m.gameObject.activeInHierarchy;

        internal static void Awake(Component c)
        {
            c.awoken = true;
            Call(c, "Awake");
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        internal static void Call(object target, string name)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m != null)
            {
                Guard(() =>
                {
                    if (m.Invoke(target, null) is IEnumerator routine && target is MonoBehaviour mb)
                    {
                        mb.StartCoroutine(routine);
                    }
                });
            }
        }

        internal static bool Guard(Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                LogException(e);
                return false;
            }
        }

        internal static void Guard(Action action) => Guard(() => { action(); return true; });

        static void LogException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at);
        }
    }

    public static class Time
    {
        public static float time => (float)Host.clock;
        public static float deltaTime { get; internal set; }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        long yieldFrame;
        double resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready()
        {
            object wait = routine.Current;
            if (Host.frame <= yieldFrame)
            {
                return false;
            }
            if (wait is WaitForSeconds)
            {
                return Host.clock >= resumeAt;
            }
            // Any other yield, a nested Coroutine included, resumes on the next frame; Unity waits
            // until a yielded Coroutine has finished.
            return !(wait is AsyncOperation op) || op.isDone;
        }

        // Runs to the next yield; false once the routine has ended.
        internal bool Step()
        {
            if (!Host.Guard(() => routine.MoveNext()))
            {
                return false;
            }
            yieldFrame = Host.frame;
            if (routine.Current is WaitForSeconds w)
            {
                resumeAt = Host.clock + w.seconds;
            }
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
