// Stand-in for the Unity player, not part of Unity's API: the host loads the scene's objects and runs
// frames on a simulated clock; the engine's messages reach the scripts by name, the most derived one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.125f;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> NotStarted = new List<MonoBehaviour>();
        static readonly List<Routine> Routines = new List<Routine>();

        public static float Clock { get; private set; }

        class Routine
        {
            public IEnumerator Body;
            public float WakeAt;
        }

        // One object of the scene, as Unity loads it from the scene file: serialized fields, Awake, OnEnable.
        public static T Load<T>(string name, params (string field, object value)[] serialized) where T : MonoBehaviour, new()
        {
            var behaviour = new T { gameObject = new GameObject(name) };
            foreach (var field in serialized)
                typeof(T).GetField(field.field, Members).SetValue(behaviour, field.value);
            Behaviours.Add(behaviour);
            NotStarted.Add(behaviour);
            // Awake and OnEnable run inside Load, so an object finds only the objects loaded
            // before it, while Unity wakes a scene's objects after loading all of them.
            Send(behaviour, "Awake");
            Send(behaviour, "OnEnable");
            return behaviour;
        }

        public static void Run(float seconds)
        {
            // Rounded to whole frames: 1 second is 8 frames of 0.125.
            for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--)
            {
                Clock += FrameTime;
                var starting = NotStarted.ToList();
                NotStarted.Clear();
                foreach (var behaviour in starting)
                    Send(behaviour, "Start");
                foreach (var routine in Routines.Where(r => r.WakeAt <= Clock).ToList())
                    Step(routine);
            }
        }

        public static void Pause(bool paused)
        {
            foreach (var behaviour in Behaviours.ToList())
                Send(behaviour, "OnApplicationPause", paused);
        }

        public static void Close()
        {
            foreach (var behaviour in Behaviours)
                Send(behaviour, "OnDisable");
            Behaviours.Clear();
            NotStarted.Clear();
            Routines.Clear();
        }

        internal static void StartCoroutine(IEnumerator body)
        {
            var routine = new Routine { Body = body };
            Routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.Body.MoveNext())
            {
                Routines.Remove(routine);
                return;
            }
            var wait = routine.Body.Current as YieldInstruction;
            routine.WakeAt = Clock + (wait == null ? 0f : wait.seconds);
        }

        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            for (var type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, Members | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    // An exception reaches the host and stops it, where Unity logs an exception
                    // from a message and carries on.
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
            }
        }
    }
}
