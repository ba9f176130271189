// Stand-in for the Unity engine's player loop, clocks and input, not the engine: the host (the example
// or a test) lays out objects, then runs frames of a given length with the keys and buttons held.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<(MonoBehaviour owner, IEnumerator body, int frame, float time)> routines = new List<(MonoBehaviour, IEnumerator, int, float)>();

        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

        internal static readonly List<(Object target, float time)> destroys = new List<(Object, float)>();

        /// <summary>Empties the scene and sets the clocks, input and quit flag back.</summary>
        public static void Reset()
        {
            foreach (GameObject o in GameObject.all.ToList())
                o.Remove();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            Physics.ignored.Clear();
            Physics.touching.Clear();
            Time.time = Time.deltaTime = 0f;
            Time.frameCount = 0;
            Input.Hold(new string[0]);
            Input.Hold(new string[0]);
            Application.hasQuit = false;
        }

        /// <summary>
        /// One frame: the physics step, Start, Update, due coroutines and Invoke calls, LateUpdate,
        /// OnGUI, then the destroys that are due.
        /// </summary>
        public static void Frame(float deltaTime, params string[] held)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.Hold(held);
            Physics.Step();
            foreach (MonoBehaviour b in Running().Where(b => !b.started))
            {
                b.started = true;
                b.Run("Start");
            }
            foreach (MonoBehaviour b in Running().Where(b => b.started))
                b.Run("Update");
            foreach (var routine in routines.ToList())
                if (routine.frame <= Time.frameCount && routine.time <= Time.time)
                {
                    routines.Remove(routine);
                    if (routine.owner && routine.owner.gameObject.activeInHierarchy)
                        Step(routine.owner, routine.body);
                }
            foreach (var call in invokes.ToList())
                if (call.time <= Time.time)
                {
                    invokes.Remove(call);
                    if (call.owner)
                        call.owner.Run(call.method);
                }
            foreach (MonoBehaviour b in Running().Where(b => b.started))
                b.Run("LateUpdate");
            foreach (MonoBehaviour b in Running().Where(b => b.started))
                b.Run("OnGUI");
            foreach (var destroy in destroys.ToList())
                if (destroy.time <= Time.time)
                {
                    destroys.Remove(destroy);
                    destroy.target.Remove();
                }
        }

        /// <summary>The enabled behaviours on active objects, each checked again when its turn comes.</summary>
        static IEnumerable<MonoBehaviour> Running()
        {
            return GameObject.all.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList())
                .Where(b => b && b.enabled && b.gameObject.activeInHierarchy);
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator body)
        {
            try
            {
                if (body.MoveNext())
                    routines.Add((owner, body, Time.frameCount + 1, Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0f)));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(owner.GetType().Name + " coroutine: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    /// <summary>Keys ("1" to "6", "escape") and buttons ("Fire1") are held as the host says for each frame.</summary>
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

        internal static void Hold(IEnumerable<string> names)
        {
            before = held;
            held = new HashSet<string>(names);
        }

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }

        /// <summary>True on the first frame that the key is held.</summary>
        public static bool GetKeyDown(string name)
        {
            return held.Contains(name) && !before.Contains(name);
        }

        public static bool GetButton(string buttonName)
        {
            return GetKey(buttonName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return GetKeyDown(buttonName);
        }
    }

    public static class Application
    {
        /// <summary>Set by Quit, for the host to read.</summary>
        public static bool hasQuit { get; internal set; }

        public static void Quit()
        {
            hasQuit = true;
        }
    }
}
