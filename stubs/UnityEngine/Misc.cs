// Stand-in for the rest of the game engine that the scripts use (UnityEngine and its UI, Events,
// SceneManagement and AOT namespaces): audio, cameras, particles, attributes, canvases, events and
// scenes. Sounds are logged.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class Camera : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Debug.Log("Sound: " + clip.name + (loop ? " (loop)" : string.Empty));
        }

        public void PlayOneShot(AudioClip sound)
        {
            Debug.Log("Sound: " + sound.name);
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// A canvas's reference resolution, as the game's scenes set it.
    /// </summary>
    public class CanvasScaler : MonoBehaviour
    {
        public Vector2 referenceResolution = new Vector2(640f, 960f);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) {
                call();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) : this()
        {
            this.name = name;
        }

        public string name { get; private set; }

        public GameObject[] GetRootGameObjects()
        {
            string sceneName = name;
            return Engine.objects.Where(go => go.transform.parent == null && !go.asset && go.sceneName == sceneName).ToArray();
        }
    }

    public static class SceneManager
    {
        internal const string Persistent = "DontDestroyOnLoad";
        internal static string active = "Scene";

        public static Scene GetActiveScene()
        {
            return new Scene(active);
        }

        /// <summary>
        /// Replaces the active scene's objects with the named scene's; scenes are not written, so
        /// the new one starts empty.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in GetActiveScene().GetRootGameObjects()) {
                Object.Destroy(go);
            }
            active = sceneName;
            Debug.Log("Scene loaded: " + sceneName);
        }
    }
}

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
