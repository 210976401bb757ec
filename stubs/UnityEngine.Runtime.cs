// Stand-in for the rest of the Unity engine that the scripts call: time, input, logging, saved
// preferences, resources, audio, physics holders, UI, event system and scene management. Input and
// the selected object are set by the host for the current frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static KeyCode keyDown;
        static bool heldBefore;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }

        /// <summary>
        /// Only the left button (0) is ever held here, while Unity also reports the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseHeld && !heldBefore;
        }

        internal static void EndFrame()
        {
            heldBefore = mouseHeld;
            keyDown = KeyCode.None;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Keeps its keys in a file beside the program, so they survive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        public static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> keys = new Dictionary<string, string>();

        internal static void Load()
        {
            keys = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        public static int GetInt(string key)
        {
            return int.Parse(GetString(key, "0"));
        }

        public static string GetString(string key, string defaultValue)
        {
            return keys.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            keys[key] = value.ToString();
        }

        public static void SetString(string key, string value)
        {
            keys[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, keys.Select(k => k.Key + "\t" + k.Value));
        }
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// The file of that name, whatever its case and extension, in the Resources folder beside the
        /// program, as a Sprite named after it; null when there is none.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            // The type argument is ignored and any match becomes a Sprite. Only files directly in
            // the folder match, so a path with a subfolder gives null. Unity honours both.
            string found = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources")).Select(Path.GetFileNameWithoutExtension).FirstOrDefault(f => string.Equals(f, path, StringComparison.OrdinalIgnoreCase));
            return found == null ? null : new Sprite { name = found };
        }
    }

    public static class Application
    {
        public static string identifier
        {
            get { return Assembly.GetEntryAssembly().GetName().Name; }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[OpenURL] " + url);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            // This only sets the flag, which then stays true. Unity plays the clip, and isPlaying
            // turns false when the clip ends.
            isPlaying = true;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Terrain : Behaviour
    {
    }

    /// <summary>
    /// What a coroutine waits for: ready tells when it may go on.
    /// </summary>
    public class YieldInstruction
    {
        internal Func<bool> ready;
    }

    public class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds)
        {
            // The wait is fixed when the object is made, so a reused instance does not wait again.
            // Unity counts from each yield.
            double due = Engine.time + seconds - 1e-6;
            ready = () => Engine.time >= due;
        }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        public WaitForSecondsRealtime(float time)
        {
            double due = Engine.realTime + time - 1e-6;
            ready = () => Engine.realTime >= due;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    /// <summary>
    /// A tap on it selects it, then runs onClick.
    /// </summary>
    public class Button : Behaviour
    {
        public Action onClick;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static readonly EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    /// <summary>
    /// A load takes effect at the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            int index = Array.FindIndex(Engine.scenes, s => s.name == sceneName);
            if (index < 0)
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            else
                Engine.pending = index;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            // The index is not checked here, whereas Unity logs an error for one outside the build
            // settings.
            Engine.pending = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.active, name = Engine.scenes[Engine.active].name };
        }
    }
}
