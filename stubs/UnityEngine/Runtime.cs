/// <summary>
/// Script Name: Runtime.cs
/// Script Function:
///     Stand-in for the rest of the Unity engine (UnityEngine) that the scripts call: scene loading and the
///     frame loop, keys, values, PlayerPrefs (a key=value file in the working folder), and the devices
///     (audio, vibration), which print what they play or do.
/// </summary>
namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName;
        // The host's part, not Unity's API: builds the objects of the named scene.
        public static Action<string> sceneBuilder;
        internal static bool loading;
        private static string pendingLevel;

        public static void LoadLevel(string name)
        {
            pendingLevel = name;
        }

        // The host's loop, not Unity's API: one frame (Start, Update, then a pending scene load).
        public static void Frame()
        {
            StartAll();
            foreach (MonoBehaviour behaviour in Active())
            {
                behaviour.Call("Update");
            }
            Input.key = null;
            if (pendingLevel == null)
            {
                return;
            }
            foreach (GameObject old in GameObject.scene)
            {
                old.destroyed = true;
                old.components.ForEach(c => c.destroyed = true);
            }
            GameObject.scene.Clear();
            loadedLevelName = pendingLevel;
            pendingLevel = null;
            loading = true;
            sceneBuilder(loadedLevelName);
            loading = false;
            foreach (GameObject root in Roots())
            {
                root.Wake();
            }
            StartAll();
        }

        // The host's part, not Unity's API: the loaded scene's root objects.
        public static List<GameObject> Roots()
        {
            return GameObject.scene.Where(g => g.transform.parent == null).ToList();
        }

        private static List<MonoBehaviour> Active()
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        private static void StartAll()
        {
            foreach (MonoBehaviour behaviour in Active().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        // The key the host pressed for this frame.
        public static KeyCode? key;

        public static bool GetKeyDown(KeyCode keyCode)
        {
            return key == keyCode;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override string ToString()
        {
            // Unity rounds each part when printing a Vector3; this prints the floats in full.
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static readonly Color white = new Color(1, 1, 1);

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }
    }

    public static class PlayerPrefs
    {
        private const string File = "PlayerPrefs.txt";
        private static Dictionary<string, string> prefs;

        private static Dictionary<string, string> Prefs
        {
            get
            {
                return prefs ??= System.IO.File.Exists(File)
                    ? System.IO.File.ReadAllLines(File).Where(l => l.Contains('=')).Select(l => l.Split('=', 2)).ToDictionary(p => p[0].Trim(), p => p[1].Trim())
                    : new Dictionary<string, string>();
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value.ToString();
            // Writes the file on every set, unlike Unity, which keeps changes in memory until
            // PlayerPrefs.Save or quit.
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        private static void Save()
        {
            System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Debug.Log("[music] play " + clip.name);
        }

        public void Stop()
        {
            Debug.Log("[music] stop");
        }

        public void PlayOneShot(AudioClip sound)
        {
            Debug.Log("[sound] " + sound.name);
        }
    }

    public static class Resources
    {
        // Missing art and sound: a blank asset named by its path.
        public static T Load<T>(string path) where T : Object, new()
        {
            // Unity gives null for a path with no asset; this never does.
            return new T { name = path };
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("[device] vibrate");
        }
    }
}
