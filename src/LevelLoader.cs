using UnityEngine.SceneManagement;

public static class LevelLoader
{
    /// <summary>
    /// The level that the game means to load, set before its scene is loaded.
    /// </summary>
    public static string LevelToLoad;

    public static void Load(string level)
    {
        LevelToLoad = level;
        SceneManager.LoadScene(level);
    }
}
