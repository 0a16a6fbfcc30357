// Stand-in for the game engine's player loop and services (UnityEngine): frames, time, input,
// resources, the log, URLs and saved preferences. Engine is the stand-in's own entry for its host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// What the game logged, in order: messages, sounds, opened URLs, scene loads.
        /// </summary>
        public static readonly List<string> log = new List<string>();

        /// <summary>
        /// Puts a blank placeholder object holding the component into the scene, as a scene
        /// holding it would.
        /// </summary>
        public static Component Load(Type componentType)
        {
            return new GameObject(componentType.Name, false, true).AddComponent(componentType);
        }

        /// <summary>
        /// One frame: Start for the components that have not started, FixedUpdate, Update, then
        /// the coroutines. Objects created during the frame start on the next one.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.realtimeSinceStartup += seconds;
            List<MonoBehaviour> behaviours = ActiveObjects().SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
            Each(behaviours, b => {
                if (!b.started) {
                    b.started = true;
                    b.Call("Start");
                }
            });
            Each(behaviours, b => b.Call("FixedUpdate"));
            Each(behaviours, b => b.Call("Update"));
            Each(behaviours, b => {
                foreach (Coroutine c in b.coroutines.ToArray()) {
                    if (b.coroutines.Contains(c) && !c.Step()) {
                        b.coroutines.Remove(c);
                    }
                }
            });
            Input.keysDown.Clear();
        }

        private static void Each(List<MonoBehaviour> behaviours, Action<MonoBehaviour> action)
        {
            foreach (MonoBehaviour b in behaviours) {
                if (b && b.gameObject.activeInHierarchy) {
                    action(b);
                }
            }
        }

        /// <summary>
        /// Empties the scene, the resources, the log, input, time and saved preferences.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) {
                go.DestroyTree();
            }
            Resources.loaded.Clear();
            log.Clear();
            Input.keysDown.Clear();
            Time.timeScale = 1f;
            Time.realtimeSinceStartup = 0f;
            PlayerPrefs.DeleteAll();
            SceneManagement.SceneManager.active = "Scene";
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.Where(go => go.transform.parent == null && !go.asset).ToArray().SelectMany(go => go.Tree(false));
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.log.Add(Convert.ToString(message, CultureInfo.InvariantCulture));
        }

        public static void LogException(Exception exception)
        {
            Log(exception.GetType().Name + ": " + exception.Message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Debug.Log("Open URL: " + url);
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        /// <summary>
        /// The stand-in's entry for the host: the key is down during the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// Prefabs are blank placeholders named after the path's last part, kept out of the scene.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            if (!loaded.TryGetValue(path, out asset)) {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                bool isObject = typeof(Component).IsAssignableFrom(typeof(T)) || typeof(T) == typeof(GameObject);
                asset = isObject ? new GameObject(name, true, true) : (Object)Activator.CreateInstance(typeof(T));
                asset.name = name;
                loaded[path] = asset;
            }
            GameObject prefab = asset as GameObject;
            return prefab && typeof(T) != typeof(GameObject) ? prefab.GetComponent<T>() : (T)asset;
        }
    }

    /// <summary>
    /// Saved values, kept as text. With a path set they are read from that file on first use and
    /// written to it by Save, one key=value a line.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path;
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get {
                if (values == null) {
                    values = new Dictionary<string, string>();
                    if (path != null && File.Exists(path)) {
                        foreach (string line in File.ReadAllLines(path)) {
                            int split = line.IndexOf('=');
                            if (split > 0) {
                                values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                            }
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return Values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string value;
            return Values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
        }

        public static void Save()
        {
            if (path != null) {
                File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
            }
        }
    }
}
