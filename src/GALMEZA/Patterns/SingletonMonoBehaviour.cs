using UnityEngine;

namespace GALMEZA.Patterns
{
    /// <summary>
    /// The scene's one object of type T, reachable as Instance once it has woken up.
    /// </summary>
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
    {
        public static T Instance { get; private set; }

        protected void Awake()
        {
            Instance = (T)this;
        }
    }
}
