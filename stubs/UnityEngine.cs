// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the members the game's code
// calls. No scene file is loaded: GameObject.Find makes a blank object at the first look-up of a name, and
// GetComponent makes a component the first time it is asked for. What a player would see or hear is printed,
// one line each. PlayerPrefs are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        private static readonly Dictionary<string, GameObject> m_Objects = new Dictionary<string, GameObject>();
        private readonly List<Component> m_Components = new List<Component>();
        private bool m_bActive = true;

        public GameObject(string szName)
        {
            name = szName;
            m_Objects.TryAdd(szName, this);
        }

        public bool activeSelf
        {
            get { return m_bActive; }
        }

        public Transform transform
        {
            get { return GetComponent<Transform>(); }
        }

        public void SetActive(bool bValue)
        {
            if (m_bActive != bValue)
                Console.WriteLine((bValue ? "shown: " : "hidden: ") + name);
            m_bActive = bValue;
        }

        public static GameObject Find(string szName)
        {
            GameObject pObject;
            // A hidden object is found too, whereas Unity's GameObject.Find searches only active
            // objects and gives null when none matches.
            if (m_Objects.TryGetValue(szName, out pObject))
                return pObject;
            return new GameObject(szName);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component pComponent in m_Components)
            {
                if (pComponent is T)
                    return (T)pComponent;
            }
            // Unity's GetComponent gives null for a missing component instead of adding one.
            return AddComponent<T>();
        }

        // Runs the component's Awake and Start, where it has them, as Unity does before the first frame.
        public T AddComponent<T>() where T : Component
        {
            T pComponent = Activator.CreateInstance<T>();
            pComponent.name = name;
            pComponent.gameObject = this;
            m_Components.Add(pComponent);
            Time.Call(pComponent, "Awake", false);
            // Start runs at once after Awake here, whereas Unity holds it until just before the
            // component's first Update.
            Time.Call(pComponent, "Start", false);
            return pComponent;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 localScale = Vector3.one;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Time.Queue(this, methodName, time);
        }
    }

    // The stand-in's clock: nothing runs frames here, so the host lets time pass with Pass.
    public static class Time
    {
        private static float m_fTime;
        private static readonly List<Tuple<float, MonoBehaviour, string>> m_Invokes = new List<Tuple<float, MonoBehaviour, string>>();

        internal static void Queue(MonoBehaviour pTarget, string szMethod, float fDelay)
        {
            m_Invokes.Add(Tuple.Create(m_fTime + fDelay, pTarget, szMethod));
        }

        // Moves the clock on and runs, in order, each Invoke whose delay has passed.
        public static void Pass(float fSeconds)
        {
            m_fTime += fSeconds;
            m_Invokes.Sort((a, b) => a.Item1.CompareTo(b.Item1));
            while (m_Invokes.Count > 0 && m_Invokes[0].Item1 <= m_fTime)
            {
                Tuple<float, MonoBehaviour, string> pInvoke = m_Invokes[0];
                m_Invokes.RemoveAt(0);
                Call(pInvoke.Item2, pInvoke.Item3, true);
            }
        }

        internal static void Call(object pTarget, string szMethod, bool bLogMissing)
        {
            MethodInfo pMethod = pTarget.GetType().GetMethod(szMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (pMethod != null)
                pMethod.Invoke(pTarget, null);
            else if (bLogMissing)
                Console.WriteLine("Trying to Invoke method: " + pTarget.GetType().Name + "." + szMethod + " couldn't be called.");
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float fX, float fY, float fZ)
        {
            x = fX;
            y = fY;
            z = fZ;
        }

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }
    }

    public struct Color : IEquatable<Color>
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float fR, float fG, float fB, float fA)
        {
            r = fR;
            g = fG;
            b = fB;
            a = fA;
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f, 1f); }
        }

        public static Color gray
        {
            get { return new Color(0.5f, 0.5f, 0.5f, 1f); }
        }

        public bool Equals(Color other)
        {
            return r == other.r && g == other.g && b == other.b && a == other.a;
        }

        public override bool Equals(object other)
        {
            return other is Color && Equals((Color)other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(r, g, b, a);
        }

        public static bool operator ==(Color lhs, Color rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Color lhs, Color rhs)
        {
            return !lhs.Equals(rhs);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        // Stand-in setting: UNITY_OFFLINE=1 starts with no network, so the offline paths can be tried.
        public static NetworkReachability internetReachability = Environment.GetEnvironmentVariable("UNITY_OFFLINE") == "1"
            ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url)
        {
            Console.WriteLine("URL opened: " + url);
        }
    }

    public class LocalUser
    {
        /// <summary>
        /// These are writable fields here; Unity's ILocalUser only exposes them for reading, set by
        /// its own sign-in.
        /// </summary>
        public bool authenticated;
        public string id = string.Empty;
        public string userName = string.Empty;
    }

    public class SocialPlatform
    {
        public LocalUser localUser = new LocalUser();
    }

    public static class Social
    {
        public static SocialPlatform Active = new SocialPlatform();

        public static LocalUser localUser
        {
            get { return Active.localUser; }
        }
    }

    public static class Random
    {
        private static System.Random m_pRandom = new System.Random();

        public static void InitState(int seed)
        {
            // The seeded sequence is System.Random's, not the numbers Unity's generator gives for
            // the same seed.
            m_pRandom = new System.Random(seed);
        }

        // The upper bound is excluded, as in Unity's int overload.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return m_pRandom.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> m_Values = new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue)
        {
            return int.Parse(GetString(key, defaultValue.ToString()));
        }

        public static void SetInt(string key, int value)
        {
            m_Values[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue)
        {
            string szValue;
            return m_Values.TryGetValue(key, out szValue) ? szValue : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            m_Values[key] = value;
        }

        public static void DeleteAll()
        {
            m_Values.Clear();
        }

        // Unity writes the values to disk here; the stand-in keeps them in memory.
        public static void Save()
        {
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// volumeScale is ignored here; Unity scales the clip's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("sound played: " + clip.name);
        }
    }

    // Loads from the Resources folder beside the program; a path with no file gives null, as in Unity.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string szFolder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] szFiles = Directory.Exists(szFolder) ? Directory.GetFiles(szFolder, Path.GetFileName(path) + ".*") : new string[0];
            if (szFiles.Length == 0)
                return null;

            T pAsset = new T();
            pAsset.name = Path.GetFileName(path);
            TextAsset pText = pAsset as TextAsset;
            if (pText != null)
                pText.text = File.ReadAllText(szFiles[0]);
            return pAsset;
        }
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename)
        {
            Console.WriteLine("screenshot taken: " + filename);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // Only printed: no objects are destroyed, so found objects and their state carry over,
            // unlike Unity, which unloads the old scene's objects.
            Console.WriteLine("scene loaded: " + sceneName);
        }
    }
}
