// Stand-in for the Unity engine (not the real engine): the player loop. It sends the engine's
// messages by name, runs coroutines, destroys objects at the end of a frame and loads scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static bool building;
        internal static bool inFrame;
        internal static int frame;
        internal static double time;
        static string sceneToLoad;
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // Looked up once per type, since every frame sends the same messages again.
        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name, parameters), out MethodInfo found))
                methods[(type, name, parameters)] = found = Lookup(type, name, parameters);
            return found;
        }

        static MethodInfo Lookup(Type type, string name, int parameters)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Flags | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
                if (m != null) return m;
            }
            return null;
        }

        // Calls a message if the behaviour has it; an IEnumerator result runs as a coroutine.
        static void Send(MonoBehaviour mb, string message, object argument = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, argument == null ? 0 : 1);
            if (m == null) return;
            object result;
            try { result = m.Invoke(mb, argument == null ? null : new[] { argument }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
        }

        static bool Live(MonoBehaviour mb) => !mb.destroyed && !mb.destroyPending && mb.gameObject.activeSelf;

        internal static void Register(MonoBehaviour mb) => behaviours.Add(mb);

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken || !Live(mb)) return;
            mb.awoken = true;
            Send(mb, "Awake");
        }

        internal static void AwakeAll(GameObject go)
        {
            if (building) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Awake(mb);
        }

        internal static void StopCoroutines(GameObject go)
        {
            foreach (Coroutine c in routines) if (c.owner.gameObject == (object)go) c.done = true;
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in routines) if (c.owner == (object)mb) c.done = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeSelf)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) { c.done = true; return; }
            // A WaitForSeconds resumes by game time. Anything else yielded, including a Coroutine
            // or nested IEnumerator, resumes next frame, where Unity would wait for the nested one
            // to finish.
            if (c.routine.Current is WaitForSeconds wait) c.resumeAt = time + wait.seconds;
            else c.resumeFrame = frame + 1;
        }

        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed || obj.destroyPending) return;
            obj.destroyPending = true;
            toDestroy.Add(obj);
            // Outside a frame and a build the object goes at once, while Unity waits until the end
            // of the frame.
            if (!inFrame && !building) FlushDestroys();
        }

        internal static void FlushDestroys()
        {
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (obj is GameObject go) DestroyNow(go);
                else if (obj is Component c) DestroyNow(c);
            }
        }

        static void DestroyNow(GameObject go)
        {
            foreach (Component c in go.components.ToList()) DestroyNow(c);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void DestroyNow(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.awoken) Send(mb, "OnDestroy");
                StopCoroutines(mb);
                behaviours.Remove(mb);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        internal static void LoadScene(string name)
        {
            if (inFrame) { sceneToLoad = name; return; }
            foreach (GameObject go in objects.Where(g => !g.persistent).ToList()) DestroyNow(go);
            SceneManager.active = new Scene(name);
            building = true;
            try { if (scenes.TryGetValue(name, out Action build)) build(); }
            finally { building = false; }
            foreach (MonoBehaviour mb in behaviours.ToList()) Awake(mb);
            FlushDestroys();
            SceneManager.RaiseSceneLoaded();
        }

        internal static void Frame(float deltaTime)
        {
            inFrame = true;
            frame++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)time;
            Input.BeginFrame();
            try
            {
                foreach (MonoBehaviour mb in behaviours.ToList())
                    if (Live(mb) && mb.awoken && mb.enabled && !mb.started) { mb.started = true; Send(mb, "Start"); }
                foreach (MonoBehaviour mb in behaviours.ToList())
                    if (Live(mb) && mb.started && mb.enabled) Send(mb, "Update");
                foreach (NavMeshAgent agent in objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<NavMeshAgent>().ToList())
                    if (agent.enabled) agent.Move(deltaTime);
                foreach (Coroutine c in routines.ToList())
                    if (!c.done && Live(c.owner) && (c.resumeFrame == frame || (c.resumeFrame == 0 && time >= c.resumeAt - 1e-6)))
                    {
                        c.resumeFrame = 0;
                        Step(c);
                    }
                routines.RemoveAll(c => c.done);
                foreach (MonoBehaviour mb in behaviours.ToList())
                    if (Live(mb) && mb.started && mb.enabled) Send(mb, "LateUpdate");
            }
            finally
            {
                FlushDestroys();
                inFrame = false;
                Input.EndFrame();
            }
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
        }

        internal static void Contact(GameObject a, GameObject b, string message, bool collision)
        {
            if (!a.activeSelf || !b.activeSelf || a.destroyed || b.destroyed) return;
            Collider ca = EnabledCollider(a), cb = EnabledCollider(b);
            if (ca == null || cb == null) return;
            // No Rigidbody or trigger flag is needed here: any two enabled colliders get the
            // message. Unity sends trigger events only when one collider is a trigger and one
            // object has a Rigidbody.
            SendAll(a, message, collision ? new Collision(b) : (object)cb);
            SendAll(b, message, collision ? new Collision(a) : (object)ca);
            if (!inFrame) FlushDestroys();
        }

        static Collider EnabledCollider(GameObject go) => go.components.OfType<Collider>().FirstOrDefault(c => c.enabled);

        // Contact messages reach disabled behaviours too, as in the engine.
        static void SendAll(GameObject go, string message, object argument)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (Live(mb) && mb.awoken) Send(mb, message, argument);
        }

        internal static void Reset()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            toDestroy.Clear();
            scenes.Clear();
            sceneToLoad = null;
            building = inFrame = false;
            frame = 0;
            time = 0;
            Time.time = Time.deltaTime = 0;
            SceneManager.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
        }
    }
}
