// A plain stand-in for the Unity engine, which cannot be had here: the frame loop that the engine's
// part drives (Awake, Start, triggers, mouse events, Update, coroutines, Invoke, Destroy, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Each call to Frame runs one frame in a fixed order: Awake, then Start, for behaviours seen
    /// for the first time; then trigger and hover messages, Update, due coroutines and Invoke
    /// calls, and due destroys; a pending scene load comes last. LoadScene clears every kept
    /// routine, timer, destroy and overlap.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string name;
            public double due;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static Collider hovered;
        internal static double time;
        static int frame;
        // Set by Application.Quit.
        public static bool quit;

        // The components of the active objects (of all objects with includeInactive), as they are now.
        public static Component[] Components(bool includeInactive = false) =>
            objects.Where(o => includeInactive || o.activeInHierarchy).SelectMany(o => o.components).ToArray();

        static IEnumerable<MonoBehaviour> Behaviours() => Components().OfType<MonoBehaviour>();

        public static void Frame(float deltaTime)
        {
            frame++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            // Awake runs only at the next Frame for an object made in the meantime, unlike Unity,
            // which calls it inside Instantiate for an active object.
            foreach (var behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (var behaviour in Behaviours().Where(b => b.awoken && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Triggers();
            Hover();
            foreach (var behaviour in Behaviours().Where(b => b.started))
                if (behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");
            Timers();
            Input.mouseButtonDown = false;
            foreach (var destroy in destroys.Where(d => d.due <= time + 1e-6).ToArray())
            {
                destroys.Remove(destroy);
                destroy.obj.DestroyNow();
            }
            if (SceneManager.pending is int index) LoadScene(index);
        }

        // Destroys the current scene's objects and builds the scene registered for the index.
        public static void LoadScene(int index)
        {
            SceneManager.pending = null;
            foreach (var o in objects.ToArray()) o.DestroyNow();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            overlaps.Clear();
            hovered = null;
            SceneManager.builders[index]();
        }

        // Calls a script's method by name, as Unity sends its messages; an exception is written to
        // standard error and the frame goes on.
        internal static object Call(MonoBehaviour target, string method, params object[] args)
        {
            if (!methods.TryGetValue((target.GetType(), method), out var info))
                methods[(target.GetType(), method)] = info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return info?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
                return null;
            }
        }

        // One line to standard error: the exception and the script's line that threw it.
        public static void Log(Exception e) =>
            Console.Error.WriteLine($"{e.GetType().Name}: {e.Message} {e.StackTrace?.Split('\n').FirstOrDefault(l => l.Contains(" in "))?.Trim()}");

        static void SendMessage(GameObject target, string method, params object[] args)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToArray()) Call(behaviour, method, args);
        }

        // A trigger's scripts hear when another collider begins and ends to overlap it; a destroyed
        // collider sends nothing.
        static void Triggers()
        {
            var colliders = Components().OfType<Collider>().ToArray();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var trigger in colliders.Where(c => c.isTrigger))
                foreach (var other in colliders)
                    if (other.gameObject != trigger.gameObject && Collider.Overlap(trigger, other)) now.Add((trigger, other));
            // Only the trigger's own scripts hear the message, and no Rigidbody is needed, unlike
            // Unity, which sends it to both objects and needs a Rigidbody on one of them.
            foreach (var (trigger, other) in now.Except(overlaps)) SendMessage(trigger.gameObject, "OnTriggerEnter", other);
            foreach (var (trigger, other) in overlaps.Except(now))
                if (trigger != null && other != null) SendMessage(trigger.gameObject, "OnTriggerExit", other);
            overlaps = now;
        }

        // The collider under the pointer hears OnMouseEnter and OnMouseExit.
        static void Hover()
        {
            Collider now = null;
            Camera camera = Camera.main;
            if (camera != null && Physics.Cast(camera.ScreenPointToRay(Input.mousePosition), out var hit, float.MaxValue, c => !c.isTrigger))
                now = hit.collider;
            if (now == hovered) return;
            if (hovered != null) SendMessage(hovered.gameObject, "OnMouseExit");
            if (now != null) SendMessage(now.gameObject, "OnMouseEnter");
            hovered = now;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps, string name)
        {
            if (steps == null) return;
            var routine = new Routine { owner = owner, steps = steps, name = name };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            routine.frame = frame;
            bool more;
            try
            {
                more = routine.steps.MoveNext();
            }
            catch (Exception e)
            {
                Log(e);
                more = false;
            }
            if (more) routine.due = time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            else routines.Remove(routine);
        }

        static void Timers()
        {
            foreach (var routine in routines.ToArray())
            {
                if (routine.owner == null || !routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
                else if (routine.due <= time + 1e-6 && routine.frame != frame && routines.Contains(routine)) Step(routine);
            }
            foreach (var call in invokes.Where(i => i.due <= time + 1e-6).ToArray())
            {
                invokes.Remove(call);
                if (call.owner != null) Call(call.owner, call.method);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Each scene by its build index, built in code by the engine's part.
        public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static int? pending;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}
