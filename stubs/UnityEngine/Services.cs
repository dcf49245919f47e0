// Stand-in for the Unity engine's services (UnityEngine): plain 2D physics, PlayerPrefs kept in a file,
// Application, WWW downloads, coroutine waits, Debug.Log to standard output, and plain holders for audio,
// sprites, animators and the phone's Java classes (a played clip or started activity is logged).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal static bool overlap(Collider2D a, Collider2D b)
        {
            if (a is BoxCollider2D && b is CircleCollider2D) return overlap(b, a);
            Vector3 pa = a.transform.position, pb = b.transform.position;
            if (a is CircleCollider2D ca && b is CircleCollider2D cb) return Vector3.Distance(pa, pb) <= ca.radius + cb.radius;
            Vector2 ha = a is BoxCollider2D ba ? ba.size * 0.5f : new Vector2(0, 0), hb = ((BoxCollider2D)b).size * 0.5f;
            float r = a is CircleCollider2D c ? c.radius : 0;
            // Nearest point of box b to the centre (or box) of a.
            float dx = Math.Max(Math.Abs(pa.x - pb.x) - hb.x - ha.x, 0), dy = Math.Max(Math.Abs(pa.y - pb.y) - hb.y - ha.y, 0);
            return dx * dx + dy * dy <= r * r;
        }
    }

    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public void AddForce(Vector2 force) => velocity = velocity + force * Time.deltaTime;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string file => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static Dictionary<string, object> all()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] p = line.Split('\t');
                    string v = Uri.UnescapeDataString(p[2]);
                    values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                }
            return values;
        }

        static void set(string key, object value)
        {
            all()[key] = value;
            var lines = new List<string>();
            foreach (var kv in values)
                lines.Add((kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
                    + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            File.WriteAllLines(file, lines);
        }

        static T get<T>(string key, T fallback) => all().TryGetValue(key, out object v) && v is T t ? t : fallback;

        public static int GetInt(string key) => get(key, 0);
        public static float GetFloat(string key) => get(key, 0f);
        public static string GetString(string key) => get(key, "");
        public static void SetInt(string key, int value) => set(key, value);
        public static void SetFloat(string key, float value) => set(key, value);
        public static void SetString(string key, string value) => set(key, value);

        public static void DeleteAll()
        {
            values = new Dictionary<string, object>();
            File.Delete(file);
        }
    }

    public static class Application
    {
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "data")).FullName;
        public static bool isEditor => false;
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        public static void LoadLevel(string name) => Engine.pending_level = name;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    // Downloads for real: http:// and https:// through HttpClient, file:// from the disk.
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> download;

        public WWW(string url)
        {
            var uri = new Uri(url);
            if (!uri.IsFile) download = http.GetByteArrayAsync(uri);
            else (download = new Task<byte[]>(() => File.ReadAllBytes(uri.LocalPath))).RunSynchronously();
        }

        public bool isDone => download.IsCompleted;
        public byte[] bytes => download.IsCompletedSuccessfully ? download.Result : new byte[0];
        public string data => System.Text.Encoding.UTF8.GetString(bytes);
        public void Dispose() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AudioClip : Object { }

    // Keeps whether its clip plays; a one-shot is logged only when the listener can hear it.
    public class AudioSource : Behaviour
    {
        float level = 1;
        public AudioClip clip;
        public float volume { get => level; set => level = Math.Clamp(value, 0, 1); }
        public bool isPlaying { get; private set; }
        public void PlayOneShot(AudioClip c) { if (AudioListener.volume > 0) Debug.Log("Sound: " + c?.name); }
        public void Play() { isPlaying = true; Debug.Log("Music: " + clip?.name); }
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Sprite : Object { }
    public class SpriteRenderer : Behaviour { public Color color = Color.white; public Sprite sprite; }

    public class Animator : Behaviour
    {
        public string trigger;
        public void SetTrigger(string name) => trigger = name;
    }

    // The phone's Java side: an object keeps what each call sets on it; a started activity is logged.
    public class AndroidJavaObject
    {
        protected readonly string class_name;
        readonly object[] args;
        readonly Dictionary<string, object> kept = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args) { class_name = className; this.args = args; }

        public T Call<T>(string method, params object[] args)
        {
            kept[method == "putExtra" ? args[0].ToString() : method] = args[args.Length - 1];
            return (T)(object)this;
        }

        public void Call(string method, params object[] args) => Debug.Log(class_name + "." + method + ": " + string.Join(", ", Array.ConvertAll(args, a => a.ToString())));

        public override string ToString()
        {
            var parts = new List<string>(Array.ConvertAll(args, a => a.ToString()));
            foreach (var kv in kept) parts.Add(kv.Key + "=" + kv.Value);
            return class_name + "(" + string.Join(", ", parts) + ")";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string field) => typeof(T) == typeof(string) ? (T)(object)(class_name + "." + field) : (T)(object)new AndroidJavaObject(class_name + "." + field);
        public T CallStatic<T>(string method, params object[] args) => (T)(object)new AndroidJavaObject(class_name + "." + method, args);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Sprite sprite; }
}
