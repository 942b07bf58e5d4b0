// A plain stand-in for the Unity engine's player loop, scripts and scene loading.
// The clock is simulated: Engine.Frame and Engine.Advance run frames, and Engine.Scenes holds the
// builders that stand in for the scene files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time that one frame moves the clock by.</summary>
        const double Step = 0.02;
        const double Slack = 0.0001;
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>A scene's name and the builder that makes its objects and scripts.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>The names of the loaded scenes, the first one first.</summary>
        public static readonly List<string> LoadedScenes = new List<string>();

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static double now;
        static int frame;
        static List<MonoBehaviour> building;
        static readonly List<Tuple<string, LoadSceneMode, AsyncOperation>> loads = new List<Tuple<string, LoadSceneMode, AsyncOperation>>();
        static readonly List<Tuple<MonoBehaviour, int>> starts = new List<Tuple<MonoBehaviour, int>>();
        static readonly List<Job> jobs = new List<Job>();

        /// <summary>A coroutine, or an Invoke where method is set.</summary>
        class Job
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator routine;
            public MethodInfo method;
            public double due, repeat = -1;
            public int frame;
        }

        /// <summary>Every object in the loaded scenes, parents before their children.</summary>
        public static IEnumerable<GameObject> Objects()
        {
            return roots.ToList().SelectMany(root => root.Tree());
        }

        public static void Advance(double seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
        }

        /// <summary>
        /// Runs only scene loads, Start, coroutines and invokes; unlike Unity, it sends no Update,
        /// OnEnable or other per-frame or lifecycle messages.
        /// </summary>
        public static void Frame()
        {
            frame++;
            now += Step;
            foreach (var load in loads.Where(l => l.Item3 == null || l.Item3.allowSceneActivation).ToList())
            {
                loads.Remove(load);
                Load(load.Item1, load.Item2);
            }
            foreach (var start in starts.Where(s => s.Item2 < frame).ToList())
            {
                starts.Remove(start);
                if (start.Item1.alive) Call(start.Item1, "Start");
            }
            foreach (Job job in jobs.ToList())
            {
                if (!jobs.Contains(job) || job.frame >= frame || now < job.due - Slack) continue;
                // Only a destroyed or removed owner ends a job here; Unity also stops coroutines
                // when the owner's GameObject is deactivated, which this stub does not.
                if (!job.owner.alive) jobs.Remove(job);
                else if (job.method == null) Resume(job);
                else
                {
                    job.frame = frame;
                    job.due += job.repeat;
                    if (job.repeat < 0) jobs.Remove(job);
                    Call(job.owner, job.method, null);
                }
            }
        }

        internal static void LoadScene(string name, LoadSceneMode mode, AsyncOperation op)
        {
            loads.Add(Tuple.Create(name, mode, op));
        }

        static void Load(string name, LoadSceneMode mode)
        {
            Action build;
            if (!Scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' is not registered");
                return;
            }
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject root in roots.Where(r => !r.keep).ToList()) Object.Destroy(root);
                LoadedScenes.Clear();
            }
            LoadedScenes.Add(name);
            List<MonoBehaviour> scripts = building = new List<MonoBehaviour>();
            try
            {
                build();
                foreach (MonoBehaviour script in scripts.ToList()) SetReferences(script);
            }
            finally
            {
                building = null;
            }
            foreach (MonoBehaviour script in scripts) Call(script, "Awake");
        }

        /// <summary>
        /// Stands in for the references that a scene file holds: each empty public field of a
        /// UnityEngine object type gets a blank one named after the field.
        /// </summary>
        static void SetReferences(MonoBehaviour script)
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!typeof(Object).IsAssignableFrom(field.FieldType) || field.GetValue(script) != null) continue;
                if (field.FieldType == typeof(GameObject)) field.SetValue(script, new GameObject(field.Name));
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                    field.SetValue(script, new GameObject(field.Name).AddComponent(field.FieldType));
                else
                {
                    Object asset = (Object)Activator.CreateInstance(field.FieldType);
                    asset.name = field.Name;
                    field.SetValue(script, asset);
                }
            }
        }

        internal static void Added(MonoBehaviour script)
        {
            starts.Add(Tuple.Create(script, frame));
            if (building != null) building.Add(script);
            else Call(script, "Awake");
        }

        static void Call(MonoBehaviour script, string method)
        {
            MethodInfo m = script.GetType().GetMethod(method, AnyInstance, null, Type.EmptyTypes, null);
            if (m != null) Call(script, m, null);
        }

        static object Call(MonoBehaviour script, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        internal static MethodInfo Method(MonoBehaviour script, string name)
        {
            return script.GetType().GetMethod(name, AnyInstance);
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
        {
            if (routine == null) return;
            Job job = new Job { owner = owner, name = name, routine = routine };
            jobs.Add(job);
            Resume(job);
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name, object[] args)
        {
            StartCoroutine(owner, name, (IEnumerator)Call(owner, Method(owner, name), args));
        }

        static void Resume(Job job)
        {
            try
            {
                if (!job.routine.MoveNext())
                {
                    jobs.Remove(job);
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                jobs.Remove(job);
                return;
            }
            // Any yielded value but WaitForSeconds resumes one frame later; Unity instead waits
            // for a yielded IEnumerator to run to its end.
            WaitForSeconds wait = job.routine.Current as WaitForSeconds;
            job.due = now + (wait == null ? 0 : wait.seconds);
            job.frame = frame;
        }

        internal static void Invoke(MonoBehaviour owner, string name, double delay, double repeat)
        {
            MethodInfo method = Method(owner, name);
            if (method == null) Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
            else jobs.Add(new Job { owner = owner, name = name, method = method, due = now + delay, repeat = repeat, frame = frame });
        }

        internal static void Stop(MonoBehaviour owner, string name, bool invokes)
        {
            jobs.RemoveAll(j => j.owner == owner && j.name == name && (j.method != null) == invokes);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// These overloads return nothing, unlike Unity's, which return a Coroutine that can be
        /// yielded or stopped.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, null, routine); }
        public void StartCoroutine(string methodName) { Engine.StartCoroutine(this, methodName, new object[0]); }
        public void StartCoroutine(string methodName, object value) { Engine.StartCoroutine(this, methodName, new[] { value }); }
        public void StopCoroutine(string methodName) { Engine.Stop(this, methodName, false); }
        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Engine.Stop(this, methodName, true); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Engine.LoadScene(sceneName, mode, null);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.LoadScene(sceneName, mode, op);
            return op;
        }
    }
}
