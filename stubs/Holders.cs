// A plain stand-in for the Unity engine, not Unity: time, input, saved values, scenes, contacts,
// and holders that render and play nothing but say what they would do. Application.platform
// answers Android, the game's platform; AndroidJavaClass stands in for the Android ad SDK and
// only writes each call it gets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float deltaTime;
        public static float time => (float)now;
    }

    /// <summary>Mouse button 0 and the pointer, as the host gives them for each frame.</summary>
    public static class Input
    {
        static bool held, wasHeld;
        public static Vector3 mousePosition { get; private set; }

        internal static void Next(Vector3? pointer)
        {
            wasHeld = held;
            held = pointer != null;
            mousePosition = pointer ?? mousePosition;
        }

        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => wasHeld && !held;
    }

    /// <summary>Kept in a file, PlayerPrefs.txt in the working folder unless PLAYERPREFS_FILE names another.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

        static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(FilePath);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HideInInspector : Attribute { }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }

    /// <summary>An axis-aligned box: center and size in the object's space, rotation left out.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);
    }

    /// <summary>Only takes part in contacts; AddForce records the push, and nothing falls or flies.</summary>
    public class Rigidbody : Component
    {
        public bool detectCollisions = true;
        public Vector3 force;
        public void AddForce(float x, float y, float z) => force += new Vector3(x, y, z);
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class Texture2D : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTexture(string name, Texture2D value) => textures[name] = value;
        public Texture2D GetTexture(string name) => textures.GetValueOrDefault(name);
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color;
        public Sprite sprite;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public void Play() => Console.WriteLine("AudioSource plays " + clip.name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public class AndroidJavaClass
    {
        string className;
        public AndroidJavaClass(string className) => this.className = className;
        public void CallStatic(string methodName, params object[] args) => Console.WriteLine("AndroidJavaClass " + className + "." + methodName);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    /// <summary>LoadScene takes effect at the end of the frame: the host's builder makes the scene again.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
