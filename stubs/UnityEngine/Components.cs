// Stand-in for the Unity engine: input, camera, physics bodies, sound, animation, saved settings, scenes and UI text.
// There is no rendering and no sound device: colours, texts and animator parameters are only kept, and each play is recorded.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Buttons and axes are held and released by name from the start's commands.</summary>
    public static class Input
    {
        /// <summary>In screen pixels.</summary>
        public static Vector3 mousePosition;
        static readonly Dictionary<string, float> held = new Dictionary<string, float>();
        static readonly Dictionary<string, int> pressedAt = new Dictionary<string, int>();

        public static void Hold(string name, float value)
        {
            if (!held.ContainsKey(name)) pressedAt[name] = Engine.frame;
            held[name] = value;
        }

        public static void Release(string name) => held.Remove(name);
        public static bool GetButton(string name) => held.ContainsKey(name);
        /// <summary>Only in the first frame that the button is held.</summary>
        public static bool GetButtonDown(string name) => held.ContainsKey(name) && pressedAt[name] == Engine.frame;
        public static float GetAxisRaw(string name) => held.TryGetValue(name, out float value) ? value : 0;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    /// <summary>A perspective camera looking at a 1280x720 screen whose centre is the camera's x, y.</summary>
    public class Camera : Component
    {
        public float fieldOfView = 60;

        public static Camera main => Engine.Live.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>At depth z in front of the camera the view is 2·z·tan(fieldOfView/2) units high.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = 2 * position.z * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
            float width = height * 1280 / 720;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x / 1280 - 0.5f) * width, centre.y + (position.y / 720 - 0.5f) * height, centre.z + position.z);
        }
    }

    /// <summary>Moves its object by its velocity each physics step; no solid collisions.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public Vector2 position => transform.position;
        public void MovePosition(Vector2 position) => transform.position = position;
    }

    /// <summary>A box of the given size, centred on its object; every collider is a trigger.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class AudioClip : Object
    {
        public string name;
        public override string ToString() => name;
    }

    public class AudioSource : Component
    {
        /// <summary>The names of the clips played, in order, for the start to list.</summary>
        public static readonly List<string> played = new List<string>();
        public AudioClip clip;
        public float pitch = 1;

        public void Play() => played.Add(clip.name);
        public void PlayOneShot(AudioClip clip) => played.Add(clip.name);
    }

    public class Animator : Component
    {
        /// <summary>Made on the first Set, so that the copies of a prefab don't share one.</summary>
        public Dictionary<string, object> parameters;

        public void SetBool(string name, bool value) => (parameters ??= new Dictionary<string, object>())[name] = value;
        public void SetFloat(string name, float value) => (parameters ??= new Dictionary<string, object>())[name] = value;
        /// <summary>0 for a parameter never set.</summary>
        public float GetFloat(string name) => parameters != null && parameters.TryGetValue(name, out object value) ? (float)value : 0;
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    public class SerializeField : System.Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>Ends the start's command loop.</summary>
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
    }

    /// <summary>Kept in a plain text file in the working directory, one key=value a line, so that it survives a restart.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(pair => $"{pair.Key}={pair.Value}"));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loaded at the end of the frame, by the builder registered under that name.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
