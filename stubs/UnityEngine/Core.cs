// Stand-in for Unity: value types, attributes and the small static services the game's scripts use
// (Random, Mathf, Time, Debug, Application, PlayerPrefs kept in a plain file, WaitForSeconds).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color operator -(Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public static implicit operator Color32(Color c)
        {
            Func<float, byte> f = v => (byte)Math.Round(Math.Max(0, Math.Min(1, v)) * 255);
            return new Color32 { r = f(c.r), g = f(c.g), b = f(c.b), a = f(c.a) };
        }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Min(float a, float b) { return a < b ? a : b; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) { rng = new System.Random(seed); }
        /// <summary>Between min and max, max left out.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive >= maxExclusive) return minInclusive;
            return minInclusive + rng.Next(maxExclusive - minInclusive);
        }
        /// <summary>Between min and max, both in.</summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            double t = rng.Next(0, 1 << 24) / (double)((1 << 24) - 1);
            return (float)(minInclusive + (maxInclusive - minInclusive) * t);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static void Quit() { Engine.QuitRequested = true; }
    }

    /// <summary>Kept in the file PlayerPrefs.txt in the working directory, a key a line.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, string> values;
        static string loadedFrom;
        static bool dirty;

        static Dictionary<string, string> Values
        {
            get
            {
                string path = Path.GetFullPath(File);
                if (values == null || loadedFrom != path)
                {
                    values = new Dictionary<string, string>();
                    loadedFrom = path;
                    if (System.IO.File.Exists(path))
                        foreach (var line in System.IO.File.ReadAllLines(path))
                        {
                            int tab = line.LastIndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); dirty = true; }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); dirty = true; }
        public static int GetInt(string key)
        {
            string v;
            int i;
            return Values.TryGetValue(key, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
        }
        public static float GetFloat(string key)
        {
            string v;
            float f;
            return Values.TryGetValue(key, out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
        }
        public static void DeleteAll() { Values.Clear(); dirty = true; }

        internal static void Flush()
        {
            if (!dirty) return;
            System.IO.File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "\t" + p.Value));
            dirty = false;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class MultilineAttribute : Attribute { public MultilineAttribute(int lines) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame, as Unity does.</summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(sceneBuildIndex); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>A binding set in the scene: a public method of an object, with an int, bool or object argument or none.
    /// It is cloned with the object, pointing at the clone, as Unity's persistent listeners are.</summary>
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
        public bool hasArgument;
        public int intArgument;
        public Object objectArgument;
        public bool isBoolArgument, boolArgument;
    }

    [Serializable]
    public class UnityEvent
    {
        public List<PersistentCall> persistentCalls = new List<PersistentCall>();
        [NonSerialized] readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }

        /// <summary>For the host: binds the event to target.methodName(), or to target.methodName(argument).</summary>
        public void AddPersistentListener(Object target, string methodName, int? argument = null)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, hasArgument = argument.HasValue, intArgument = argument ?? 0 });
        }

        /// <summary>For the host: binds the event to target.methodName(argument), as GameObject.SetActive(true).</summary>
        public void AddPersistentListener(Object target, string methodName, bool argument)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, hasArgument = true, isBoolArgument = true, boolArgument = argument });
        }

        /// <summary>For the host: binds the event to target.methodName(argument), the argument an object of the scene.</summary>
        public void AddPersistentListener(Object target, string methodName, Object argument)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, hasArgument = true, objectArgument = argument });
        }

        public void Invoke()
        {
            foreach (var call in persistentCalls.ToList())
                if (call.target)
                {
                    object argument = call.objectArgument != null ? call.objectArgument : call.isBoolArgument ? call.boolArgument : (object)call.intArgument;
                    var m = call.target.GetType().GetMethod(call.methodName, call.hasArgument ? new[] { argument.GetType() } : Type.EmptyTypes);
                    try { m.Invoke(call.target, call.hasArgument ? new[] { argument } : null); }
                    catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
                }
            foreach (var l in listeners.ToList()) l();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Start() { }
    }
}
