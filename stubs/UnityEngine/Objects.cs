// Host stand-in for the Unity engine: a plain stand-in, not Unity. It does the engine's part that the
// project's components rely on (messages on activation, coroutines, frames, time, log) and no more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // types

    public class GameObject
    {
        // fields

        public string name;

        private readonly List<Component> components = new List<Component>();
        private readonly HashSet<Component> awoken = new HashSet<Component>();

        // constructors

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        // properties

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf;

        // public methods

        /// <summary>
        /// On an active object the component gets Awake and OnEnable at once; on an inactive one they
        /// wait until the object becomes active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf) Enable(component);
            return component;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;

            foreach (var component in components.ToArray())
            {
                if (value) Enable(component);
                else Send(component, "OnDisable");
            }
        }

        // private methods

        private void Enable(Component component)
        {
            if (awoken.Add(component)) Send(component, "Awake");
            Send(component, "OnEnable");
        }

        private static void Send(Component component, string message)
        {
            component.GetType()
                .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Component
    {
        // properties

        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
        // properties

        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // public methods

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            coroutine.Resume();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.Stop();
        }
    }

    public class Transform : Component
    {
        // properties

        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
    }

    /// <summary>
    /// Every yield of a routine waits for the end of the frame, which is all the project's code yields.
    /// </summary>
    public sealed class Coroutine
    {
        // fields

        private static readonly List<Coroutine> waitingForEndOfFrame = new List<Coroutine>();

        private readonly IEnumerator routine;
        private bool stopped;

        // constructors

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        // internal methods

        internal void Resume()
        {
            if (!stopped && routine.MoveNext() && !stopped) waitingForEndOfFrame.Add(this);
        }

        internal void Stop()
        {
            stopped = true;
            waitingForEndOfFrame.Remove(this);
        }

        internal static void EndFrame()
        {
            var resumed = waitingForEndOfFrame.ToArray();
            waitingForEndOfFrame.Clear();
            foreach (var coroutine in resumed) coroutine.Resume();
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        // properties

        public static int frameCount { get; private set; } = 1;
        public static float time { get; private set; }

        // public methods

        /// <summary>
        /// Stand-in only, no Unity call: it does the player loop's part. It ends the current frame,
        /// resuming the routines that wait for its end, then begins the next one.
        /// </summary>
        public static void NextFrame(float deltaTime)
        {
            Coroutine.EndFrame();
            frameCount++;
            time += deltaTime;
        }
    }

    public static class Debug
    {
        // public methods

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
