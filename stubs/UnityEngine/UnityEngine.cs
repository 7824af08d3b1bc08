// Stand-in for the Unity engine: only the types and members that this project's scripts use.
// Engine.cs beside it plays the engine's own part.
using System;
using System.Collections;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public struct Quaternion
    {
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color black { get { return new Color { a = 1f }; } }
        public static Color clear { get { return new Color(); } }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
        }

        public void SetActive(bool value)
        {
            // Only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
            activeSelf = value;
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(routine);
        }
    }

    public class YieldInstruction
    {
        internal float seconds;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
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
    }

    public static class Application
    {
        /// <summary>
        /// The system temp folder, where Unity gives a per-app folder that persists.
        /// </summary>
        public static string persistentDataPath { get { return System.IO.Path.GetTempPath(); } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.UI
{
}

namespace UnityEngine.SceneManagement
{
    using UnityEngine.Events;

    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            // Only logs and fires sceneLoaded at once; Unity replaces the scene's objects and
            // raises sceneLoaded after loading.
            Debug.Log("[SceneManager] Scene loaded: " + sceneName);
            if (sceneLoaded != null)
                sceneLoaded(new Scene { name = sceneName }, LoadSceneMode.Single);
        }
    }
}
