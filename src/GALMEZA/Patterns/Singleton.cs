namespace GALMEZA.Patterns
{
    /// <summary>
    /// One T for the whole game, made on first use.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T _instance;

        public static T Instance
        {
            get { return _instance ?? (_instance = new T()); }
        }
    }
}
