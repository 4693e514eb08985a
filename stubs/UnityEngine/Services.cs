// Stand-in for Unity's engine, not Unity's code: animation, sound, textures, UI, the application,
// saved settings, scenes, input and the Android bridge. Nothing is drawn or heard: sounds and the
// device's calls are logged. The setters marked as the stand-in's own are not Unity's.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        readonly Dictionary<string, int> parameters = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
        /// <summary>A trigger stays set: nothing consumes it.</summary>
        public void SetTrigger(string name) => parameters[name] = 1;
        public int GetInteger(string name) => parameters.TryGetValue(name, out int value) ? value : 0;
        public bool GetBool(string name) => GetInteger(name) != 0;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        /// <summary>
        /// Stays true after Play until Stop is called, even for a clip that does not loop; Unity's
        /// isPlaying turns false once the clip has finished.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = enabled && gameObject.activeInHierarchy;
            if (isPlaying) Debug.Log("Sound: " + clip?.name + (loop ? " (looping)" : ""));
        }

        public void Stop() => isPlaying = false;
        /// <summary>
        /// Logs whether or not the source is enabled and active, unlike Play above; Unity does not
        /// play a disabled source.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip?.name);
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        readonly int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>A blank, fully transparent PNG of the texture's size.</summary>
        public byte[] EncodeToPNG()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8;
            header[9] = 6;
            Chunk(png, "IHDR", header);
            var pixels = new MemoryStream();
            using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal)) zlib.Write(new byte[(width * 4 + 1) * height]);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            var number = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
            png.Write(number);
            png.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
            png.Write(number);
        }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public static class Application
    {
        public static string bundleIdentifier = "com.example.hospitalstealth";
        /// <summary>The stand-in's own, not Unity's: the last URL opened.</summary>
        public static string lastURL;

        /// <summary>
        /// Each read creates, if needed, a folder under the system temporary path; Unity gives a
        /// fixed folder for each application.
        /// </summary>
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-standin")).FullName;

        public static void OpenURL(string url)
        {
            lastURL = url;
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory, so values are lost when the process ends; Unity writes PlayerPrefs
        /// to disk.
        /// </summary>
        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void DeleteAll() => saved.Clear();
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool tapped;

        /// <summary>
        /// Stays true until Clear empties the set; Unity's GetKeyDown is true only in the frame the
        /// key went down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        /// <summary>The stand-in's own, not Unity's: held for the next frame.</summary>
        public static void PressKey(KeyCode key) => keys.Add(key);
        /// <summary>The stand-in's own, not Unity's: held for the next frame.</summary>
        public static void Tap() => tapped = true;
        /// <summary>The stand-in's own, not Unity's: held for the next frame.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void Clear()
        {
            keys.Clear();
            axes.Clear();
            tapped = false;
        }
    }

    /// <summary>A device stand-in: logs each call and answers with a new object, 0 or the member's name;
    /// the installed packages are answered from installedPackages.</summary>
    public class AndroidJavaObject
    {
        /// <summary>The stand-in's own, not Unity's: the names of the packages installed on the device.</summary>
        public static readonly List<string> installedPackages = new List<string>();
        readonly string className;
        object held; // the package list's names, or one package's name

        /// <summary>
        /// The arguments are ignored and no Java object is made, unlike Unity, which constructs one
        /// through JNI.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args) => Answer<object>(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
        public T GetStatic<T>(string fieldName) => Answer<T>(fieldName, null);
        public T Get<T>(string fieldName) => Answer<T>(fieldName, null);
        public override string ToString() => className;

        T Answer<T>(string member, object[] args)
        {
            Debug.Log("Android: " + className + "." + member + (args == null ? "" : "(" + string.Join(", ", args) + ")"));
            object answer = member switch
            {
                "getInstalledPackages" => installedPackages.ToList(),
                "size" when held is List<string> names => names.Count,
                "get" when held is List<string> names => names[(int)args[0]],
                "packageName" => held as string,
                _ => null,
            };
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + member) { held = answer };
            if (answer is T value) return value;
            if (typeof(T) == typeof(string)) return (T)(object)member;
            return default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>Records the scene to load; the host builds it.</summary>
    public static class SceneManager
    {
        internal static string active = "";

        public static void LoadScene(string sceneName)
        {
            active = sceneName;
            Debug.Log("LoadScene: " + sceneName);
        }

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>The scripts only name this namespace.</summary>
    public static class AnalyticsNamespace { }
}
