// Stand-in for the Unity engine's MonoBehaviour, coroutines and player loop (not Unity's code).
// The host calls PlayerLoop.Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) { Console.WriteLine(message); }

        /// <summary>
        /// Returns nothing here, unlike Unity, whose StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { PlayerLoop.StartCoroutine(this, routine); }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    internal static class PlayerLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
            public int frame;
        }

        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            if (Step(r)) {
                routines.Add(r);
            }
        }

        // Runs a coroutine to its next yield; WaitForSeconds waits scaled game time.
        static bool Step(Routine r)
        {
            if (!r.steps.MoveNext()) {
                return false;
            }
            r.until = r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            r.frame = frameCount;
            return true;
        }

        internal static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            foreach (MonoBehaviour b in Behaviours()) {
                if (b.started && Live(b)) {
                    Call(b, "Update");
                }
            }
            foreach (Routine r in routines.ToArray()) {
                // Only a destroyed owner ends a routine here; Unity also stops an object's
                // coroutines when the object is deactivated.
                if (r.owner != null && r.frame < frameCount && Time.time >= r.until && !Step(r)) {
                    r.owner = null;
                }
            }
            routines.RemoveAll(r => r.owner == null);
            // Objects made during the frame start before the next physics step, as in the engine.
            RunStarts();
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in Behaviours()) {
                if (!b.started && Live(b)) {
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            return GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

        // An exception in a script is printed and the game goes on, as in the engine.
        internal static void Call(object target, string method, object value = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m)) {
                m = methods[(type, method)] = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try {
                m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            } catch (TargetInvocationException e) {
                Console.WriteLine(e.InnerException);
            }
        }
    }
}
