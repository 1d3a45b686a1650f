// Stand-in for the Unity engine's player loop. This class is the stand-in's own, not Unity's: the
// host (example and tests) builds a scene's objects, runs frames with Frame and empties the scene
// with Clear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double until;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> handlers = new Dictionary<(Type, string, bool), MethodInfo>();
        static int frameCount;

        // The level that the scripts last asked for (Application.LoadLevel): an int or a name.
        public static object LevelAsked;

        // Marks an object and its children as a prefab: it is only cloned, never started, updated,
        // collided or found.
        public static GameObject Prefab(GameObject original)
        {
            foreach (GameObject g in original.Tree()) g.isPrefab = true;
            return original;
        }

        public static void Clear()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            LevelAsked = null;
            Application.loadedLevel = 0;
            Application.loadedLevelName = "";
            Time.now = 0;
            Input.Clear();
        }

        // Runs one frame of dt seconds.
        public static void Frame(float dt)
        {
            frameCount++;
            Time.now += dt;
            Time.deltaTime = dt;
            List<GameObject> scene = Live().Where(g => g.activeInHierarchy).ToList();
            List<MonoBehaviour> behaviours = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start", null); }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Runs(b)) Call(b, "Update", null);
            foreach (Routine r in routines.ToList())
            {
                if (!Alive(r.owner)) routines.Remove(r);
                else if (r.frame < frameCount && Time.now >= r.until - 1e-6 && !(r.steps.Current is WWW www && !www.isDone))
                    Resume(r);
            }
            scene = scene.Where(Alive).ToList();
            foreach (Rigidbody body in scene.Select(g => g.rigidbody).Where(b => b != null))
            {
                body.velocity = (body.velocity + body.force * dt) * Math.Max(0, 1 - body.drag * dt);
                body.force = Vector3.zero;
                body.transform.position = body.transform.position + body.velocity * dt;
            }
            Collide(scene);
            foreach (GameObject g in doomed.SelectMany(d => d.Tree()).ToList())
            {
                g.destroyed = true;
                objects.Remove(g);
            }
            doomed.Clear();
            Input.mouseDown = false;
            Input.touches = new Touch[0];
        }

        // Two enabled colliders, one of them on a Rigidbody, that begin to overlap each get
        // OnTriggerEnter with the other's collider.
        static void Collide(List<GameObject> scene)
        {
            List<Collider> colliders = scene.Select(g => g.collider).Where(c => c != null && c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.rigidbody == null && b.rigidbody == null) continue;
                    if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || !a.enabled || !b.enabled) continue;
                    if (Alive(a.gameObject)) Deliver(a.gameObject, "OnTriggerEnter", b);
                    if (Alive(b.gameObject)) Deliver(b.gameObject, "OnTriggerEnter", a);
                }
            touching = now;
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.isPrefab && !g.destroyed); }

        static bool Alive(GameObject g) { return !g.destroyed && g.activeInHierarchy; }

        static bool Alive(MonoBehaviour b) { return Alive(b.gameObject); }

        static bool Runs(MonoBehaviour b) { return b.enabled && Alive(b); }

        // Calls the named method on each script of the object; a method that returns IEnumerator
        // runs as a coroutine. Returns whether any script had it.
        internal static bool Deliver(GameObject target, string method, object value)
        {
            bool received = false;
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                received |= Call(b, method, value);
            return received;
        }

        static bool Call(MonoBehaviour b, string method, object value)
        {
            (Type, string, bool) key = (b.GetType(), method, value == null);
            if (!handlers.TryGetValue(key, out MethodInfo target))
            {
                MethodInfo[] found = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(m => m.Name == method && m.GetParameters().Length <= 1).ToArray();
                handlers[key] = target = found.FirstOrDefault(m => m.GetParameters().Length == (value == null ? 0 : 1))
                    ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
            }
            if (target == null) return false;
            object[] args = target.GetParameters().Length == 0 ? null : new[] { value };
            object result = target.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            if (result is IEnumerator routine) StartRoutine(b, routine);
            return true;
        }

        // A coroutine runs at once up to its first yield, then resumes on a later frame: after
        // null, once its WaitForSeconds has passed, or once its WWW is done.
        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Resume(r);
        }

        internal static void StopRoutine(IEnumerator steps) { routines.RemoveAll(r => r.steps == steps); }

        static void Resume(Routine r)
        {
            if (!r.steps.MoveNext()) { routines.Remove(r); return; }
            r.frame = frameCount;
            r.until = r.steps.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
