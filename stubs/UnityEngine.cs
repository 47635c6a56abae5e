// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which no
// registry serves: only the members that the game's scripts call, kept in memory. Whoever plays the
// game or a test builds a scene's objects and sends them Start and Update, as the Unity player does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // Equality is by reference, as object's own; only == and != count a destroyed object as null.
#pragma warning disable 660, 661
    public class Object
    {
        internal bool destroyed;
        internal bool kept;

        /// <summary>
        /// A destroyed GameObject's scripts get OnDestroy; it leaves the scene, and it and its scripts
        /// compare equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.SendMessage("OnDestroy");
                SceneManager.objects.Remove(gameObject);
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            target.kept = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = ReferenceEquals(a, null) || a.destroyed;
            bool bGone = ReferenceEquals(b, null) || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }
#pragma warning restore 660, 661

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            SceneManager.objects.Add(this);
        }

        public Transform transform { get; } = new Transform();

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Runs the script's Awake, then OnEnable when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake");
            if (activeSelf)
            {
                Call(component, "OnEnable");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling)
            {
                SendMessage("OnEnable");
            }
        }

        /// <summary>
        /// Calls the method of that name, private ones included, on each script of this object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                Call(component, methodName);
            }
        }

        private static void Call(Component component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            flags[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return flags.TryGetValue(name, out value) && value;
        }
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    /// <summary>
    /// Unity's bridge to Java. There is no Java here: an object names what it stands for, and a
    /// static call is logged.
    /// </summary>
    public class AndroidJavaObject
    {
        private readonly string name;

        internal AndroidJavaObject(string name)
        {
            this.name = name;
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(name + "." + fieldName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log(name + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static string activeScene = "";

        /// <summary>
        /// Destroys the current scene's objects, all but those kept by DontDestroyOnLoad, and makes
        /// the named scene the active one. Its objects are built by whoever plays the game.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (!gameObject.kept)
                {
                    Object.Destroy(gameObject);
                }
            }
            activeScene = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = activeScene };
        }
    }
}
