// A plain stand-in for the parts of the Unity engine that the scripts call.
// It is not the engine: objects, components and assets are blank where Unity would have scene
// data and art.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string _name = string.Empty;
        public virtual string name { get { return _name; } set { _name = value; } }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Copies none of the original's components or children and always returns a
            // GameObject, unlike Unity, which clones the original and returns an object of its
            // type.
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // Takes effect at once: the tree is marked destroyed and detached, or the component
            // removed, whereas Unity delays destruction until after the current Update loop.
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (GameObject each in go.Tree()) each.destroyed = true;
                go.transform.SetParent(null, false);
            }
            else if (obj is Component)
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.Root().keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.Objects().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, destroyed;
        bool active = true;

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to
            // objects that are not UI.
            transform = new RectTransform { gameObject = this };
            if (inScene) Engine.roots.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour) Engine.Added((MonoBehaviour)c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        /// <summary>A blank object has whatever component is asked of it: a missing one is added.</summary>
        public Component GetComponent(Type type)
        {
            // Unity returns null where the object has no such component.
            return components.FirstOrDefault(type.IsInstanceOfType) ?? AddComponent(type);
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            // Searches inactive children too and falls back to adding the component, where Unity
            // skips inactive children by default and returns null.
            return Tree().SelectMany(go => go.components).OfType<T>().FirstOrDefault() ?? GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return Tree().SelectMany(go => go.components).OfType<T>().ToArray();
        }

        /// <summary>
        /// Finds an active object by name, or by a path whose parts must match the object and its
        /// parents from the last part up. The scenes are not written, so a name that nothing
        /// matches gets a blank active object, under its parent path where there is one.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            GameObject found = Engine.Objects().FirstOrDefault(go => go.activeInHierarchy && go.Matches(parts));
            if (found != null) return found;
            // Unity returns null where no active object matches.
            Transform parent = parts.Length > 1 ? Find(string.Join("/", parts, 0, parts.Length - 1)).transform : null;
            GameObject created = new GameObject(parts[parts.Length - 1]);
            created.transform.SetParent(parent, false);
            return created;
        }

        bool Matches(string[] parts)
        {
            Transform t = transform;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t == null || t.gameObject.name != parts[i]) return false;
            }
            return true;
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                foreach (GameObject go in child.gameObject.Tree()) yield return go;
        }

        internal GameObject Root()
        {
            return transform.parent == null ? this : transform.parent.gameObject.Root();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal bool alive { get { return !gameObject.destroyed && gameObject.components.Contains(this); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (parent != null) parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            // worldPositionStays is ignored, and position is never combined with a parent's.
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            else if (!gameObject.destroyed) Engine.roots.Add(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
    }

    public class Sprite : Object { }

    public class RuntimeAnimatorController : Object { }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        // Nothing is drawn, so a trigger starts no animation.
        public void SetTrigger(string name) { }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, while in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public float playbackSpeed = 1;
        // Nothing is drawn, so there are no particles to start or stop.
        public void Play() { }
        public void Stop() { }
    }

    public class Renderer : Component
    {
        public string sortingLayerName { get; set; }
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class StateMachineBehaviour { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Time
    {
        public static float time { get { return (float)Engine.now; } }
    }

    /// <summary>
    /// The art and prefabs are not in the repository: every path gives a blank placeholder named
    /// after it, but a TextAsset, which is read from Resources/path.txt in the build output.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            return new GameObject(path, false);
        }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                return File.Exists(file) ? (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file) } : null;
            }
            T asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = path;
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            // Always gives 64 entries, for path_0 to path_63, unlike Unity, which returns only the
            // assets found at the path.
            return Enumerable.Range(0, 64).Select(i => Load<T>(path + "_" + i)).ToArray();
        }
    }

    /// <summary>Keys live in memory; Save writes them to PlayerPrefs.txt, which a new process reads back.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, string> keys;

        static Dictionary<string, string> Keys
        {
            get
            {
                if (keys == null)
                {
                    keys = new Dictionary<string, string>();
                    if (System.IO.File.Exists(File))
                        foreach (string line in System.IO.File.ReadAllLines(File))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) keys[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                }
                return keys;
            }
        }

        public static string GetString(string key)
        {
            string value;
            return Keys.TryGetValue(key, out value) ? value : string.Empty;
        }

        public static void SetString(string key, string value) { Keys[key] = value; }

        /// <summary>
        /// Only Save writes the file, where Unity also writes the keys when the application quits.
        /// </summary>
        public static void Save()
        {
            System.IO.File.WriteAllLines(File, Keys.Select(k => k.Key + "\t" + k.Value));
        }

        public static void DeleteAll() { keys = new Dictionary<string, string>(); }
    }

    public enum SystemLanguage
    {
        ChineseSimplified, ChineseTraditional, English, French, German, Italian, Japanese, Korean,
        Spanish, Thai, Unknown
    }

    public static class Application
    {
        /// <summary>The machine's language, from its culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                switch (culture.TwoLetterISOLanguageName)
                {
                    case "zh": return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK")
                            ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "es": return SystemLanguage.Spanish;
                    case "th": return SystemLanguage.Thai;
                }
                return SystemLanguage.Unknown;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    /// <summary>Reads the file that a file:// uri names; error holds the reason where it could not.</summary>
    public class WWW
    {
        public string error { get; private set; }

        /// <summary>
        /// Reads the local file at once and ignores version; Unity's call downloads in the
        /// background and caches by version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string uri, int version)
        {
            WWW www = new WWW();
            try
            {
                System.IO.File.ReadAllBytes(uri.Replace("file://", string.Empty));
            }
            catch (Exception e)
            {
                www.error = e.Message;
            }
            return www;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation { get; set; } = true;
    }
}
