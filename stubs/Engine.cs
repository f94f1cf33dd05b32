// The engine's part of the Unity stand-in, for the example and the tests: it runs frames (Awake,
// Start, Update and coroutines), holds a frame's input and sends the trigger messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const string PrefsFile = "PlayerPrefs.txt";
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(IEnumerator routine, float resumeAt)> coroutines = new List<(IEnumerator, float)>();

        public static bool QuitRequested { get; internal set; }

        internal static void Added(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            // Awake runs here at once, even on an inactive object, where Unity holds it until the
            // object is first activated.
            Send(behaviour, "Awake");
        }

        /// <summary>
        /// Runs the coroutine up to its next yield, and keeps it until its WaitForSeconds is over.
        /// </summary>
        internal static void Resume(IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                {
                    coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
                }
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        // Like the engine's console, an exception in a script is printed and the frame goes on.
        static void Report(Exception e)
        {
            Console.WriteLine($"{e.GetType().Name}: {e.Message}");
        }

        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            MonoBehaviour[] live = behaviours.Where(behaviour => behaviour.enabled && behaviour.gameObject.activeInHierarchy).ToArray();
            foreach (MonoBehaviour behaviour in live)
            {
                if (started.Add(behaviour))
                {
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                Send(behaviour, "Update");
            }
            // Coroutines go on here whether or not their object is still active; in Unity,
            // deactivating the object stops them.
            var waiting = coroutines.ToArray();
            coroutines.Clear();
            foreach (var (routine, resumeAt) in waiting)
            {
                if (resumeAt <= Time.time)
                {
                    Resume(routine);
                }
                else
                {
                    coroutines.Add((routine, resumeAt));
                }
            }
            Input.keys.Clear();
            Input.buttons.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
            {
                Frame();
            }
        }

        public static void Key(KeyCode key)
        {
            Input.keys.Add(key);
            Frame();
        }

        public static void Button(string name)
        {
            Input.buttons.Add(name);
            Frame();
        }

        public static void Axis(string name, float value)
        {
            Input.axes[name] = value;
        }

        public static void Pad(string name)
        {
            Input.joysticks.Add(name);
        }

        public static void Enter(GameObject zone, Collider other) => Trigger(zone, "OnTriggerEnter", other);
        public static void Exit(GameObject zone, Collider other) => Trigger(zone, "OnTriggerExit", other);

        static void Trigger(GameObject zone, string message, Collider other)
        {
            // Messages reach the zone even when it is inactive; Unity sends no trigger messages to
            // an inactive object.
            foreach (MonoBehaviour behaviour in zone.GetComponents<MonoBehaviour>())
            {
                Send(behaviour, message, other);
            }
        }

        /// <summary>
        /// Forgets every object, the time and the input, as between tests.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            started.Clear();
            coroutines.Clear();
            Input.keys.Clear();
            Input.buttons.Clear();
            Input.axes.Clear();
            Input.joysticks.Clear();
            Time.time = 0;
            QuitRequested = false;
        }
    }
}
