// Stand-in of the host, Unity (not the real engine): time, input, application, saves, assets, sound,
// physics queries and camera maths. Nothing is drawn and nothing moves by itself: the start says what
// the ball touched by sending the collision callbacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float unscaledTime;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { None = 0, Escape = 27, Menu = 319 }

    /// <summary>Input that the start sets: the pointer, the button and the keys held or pressed this frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool held, down, up;
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

        public static void SetPointer(float x, float y, bool pressed)
        {
            mousePosition = new Vector3(x, y, 0);
            if (pressed && !held) down = true;
            if (!pressed && held) up = true;
            held = pressed;
        }
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && keysHeld.Add(key)) keysDown.Add(key);
            if (!pressed && keysHeld.Remove(key)) keysUp.Add(key);
        }
        internal static void EndFrame() { down = up = false; keysDown.Clear(); keysUp.Clear(); }

        /// <summary>
        /// Only button 0 is ever reported; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        /// <summary>
        /// Any name other than Fire1 gives false here, where Unity throws an ArgumentException for
        /// a button that is not set up in its input manager.
        /// </summary>
        public static bool GetButtonDown(string name) { return name == "Fire1" && down; }
        public static bool GetButtonUp(string name) { return name == "Fire1" && up; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
    }

    public enum RuntimePlatform { WindowsEditor = 7, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isPlaying = true;
        public static int loadedLevel;
        public static bool quit;
        public static readonly List<string> openedUrls = new List<string>();
        public static string persistentDataPath = ".";

        public static void LoadLevel(int index) { Engine.LoadLevel(index); }
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        /// <summary>
        /// Only sets the flag and logs; the run goes on, unlike a Unity player, which closes.
        /// </summary>
        public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// Records the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL " + url); }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    /// <summary>PlayerPrefs kept in a plain file, one "kind key=value" a line, written on Save and at quit as Unity does.</summary>
    public static class PlayerPrefs
    {
        public static string FilePath = "playerprefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int space = line.IndexOf(' '), eq = line.IndexOf('=');
                        if (space < 0 || eq < space) continue;
                        string kind = line.Substring(0, space), key = Uri.UnescapeDataString(line.Substring(space + 1, eq - space - 1));
                        string value = Uri.UnescapeDataString(line.Substring(eq + 1));
                        values[key] = kind == "i" ? int.Parse(value) : kind == "f" ? (object)float.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : value;
                    }
                return values;
            }
        }

        public static void Reload() { values = null; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p =>
                (p.Value is int ? "i " : p.Value is float ? "f " : "s ") + Uri.EscapeDataString(p.Key) + "=" +
                Uri.EscapeDataString(Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture))));
        }
    }

    /// <summary>The start registers the prefabs that the scripts load by path.</summary>
    public static class Resources
    {
        public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
        public static Object Load(string path) { return Assets.TryGetValue(path, out Object o) ? o : null; }
    }

    public class TextAsset : Object
    {
        public byte[] bytes = new byte[0];
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
    }

    public enum TextureFormat { ARGB32 = 5, RGBA32 = 4 }
    public enum FilterMode { Point, Bilinear, Trilinear }

    /// <summary>Keeps the image bytes and reads the size from a PNG header; nothing is decoded or drawn.</summary>
    public class Texture2D : Object
    {
        public int width, height;
        public FilterMode filterMode;
        public byte[] data;
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
        public bool LoadImage(byte[] bytes)
        {
            data = bytes;
            // Only a PNG signature is recognised and only the size is read from its header; Unity
            // also decodes JPG and the pixels, so a JPG here returns false and keeps the old size.
            bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
            if (png)
            {
                width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
                height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
            }
            return png;
        }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public readonly List<string> played = new List<string>();
        /// <summary>
        /// isPlaying stays true until Stop, since no clip ever ends here as it does in Unity.
        /// </summary>
        public void Play() { isPlaying = true; played.Add("play " + (clip != null ? clip.name : "")); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add("se " + (clip != null ? clip.name : "")); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true, isKinematic;
        /// <summary>
        /// Ignores mass: Unity's default force mode divides by the body's mass, so this acts as for
        /// a mass of 1.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
        /// <summary>Moves the body by its velocity and gravity only; what it touches the start reports.</summary>
        internal void Step(float dt)
        {
            if (isKinematic) return;
            if (useGravity) velocity += new Vector3(0f, -9.81f, 0f) * dt;
            transform.position = transform.position + velocity * dt;
        }
    }

    public class Collider : Component { }

    /// <summary>What the ball touched, as the start reports it.</summary>
    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>Each collider counts as a sphere of half its largest scale around its position.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            float best = float.MaxValue;
            foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
            {
                var c = go.GetComponent<Collider>();
                if (c == null) continue;
                Vector3 s = go.transform.lossyScale, to = go.transform.position - ray.origin;
                float radius = Math.Max(s.x, Math.Max(s.y, s.z)) * 0.5f, along = Vector3.Dot(to, ray.direction);
                if (along < 0 || (to - ray.direction * along).magnitude > radius || along >= best) continue;
                best = along;
                // The hit point is the spot on the ray nearest the centre, not where the ray
                // enters the sphere, and a ray starting inside a sphere can still hit it, which
                // Unity's raycast does not.
                hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * along };
            }
            return hit.collider != null;
        }
    }

    /// <summary>A pinhole camera: enough maths to turn screen points into rays and back.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f;
        public bool orthographic;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main { get { return Engine.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

        float Focal { get { return Screen.height * 0.5f / (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // Always treats the camera as perspective; orthographic, orthographicSize and rect are
            // not used, unlike in Unity.
            var local = new Vector3((p.x - Screen.width * 0.5f) / Focal * p.z, (p.y - Screen.height * 0.5f) / Focal * p.z, p.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = transform.rotation.inverse * (p - transform.position);
            float z = local.z == 0 ? 1e-5f : local.z;
            return new Vector3(Screen.width * 0.5f + local.x / z * Focal, Screen.height * 0.5f + local.y / z * Focal, local.z);
        }
        /// <summary>
        /// The ray starts at the camera position, where Unity starts it on the near clip plane.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1f)) - transform.position); }
        public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
        public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
    }

    public class Renderer : Component { public string sortingLayerName = "Default"; }
    public class LineRenderer : Renderer
    {
        public bool enabled;
        public Vector3[] positions = new Vector3[0];
        public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }
    public class TrailRenderer : Renderer { public float time = 1f; }

    public class ParticleSystem : Component
    {
        public int plays;
        public void Play() { plays++; }
    }

    public class RuntimeAnimatorController : Object { }
    public struct AnimatorStateInfo { public float normalizedTime; }
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public AnimatorStateInfo state;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return state; }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    /// <summary>Straight lines between the keys.</summary>
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].value;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
    public class AudioMixerGroup : Object { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int index) { Engine.LoadLevel(index); }
        public static void LoadScene(string name) { Engine.LoadLevel(name); }
    }
}
