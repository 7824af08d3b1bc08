using System.IO;
using UnityEngine;

public class SaveController : MonoBehaviour
{
    public static SaveController instance;

    public static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.txt"); }
    }

    void Awake()
    {
        instance = this;
    }

    public void Save()
    {
        var stats = PlayerStats.instance;
        File.WriteAllLines(SavePath, new[] { "health=" + stats.health, "energy=" + stats.energy, "gold=" + Wallet.Gold });
        Debug.Log("[SaveController] Game saved to " + SavePath);
    }

    /// <summary>
    /// false: the player goes on and the game is saved; true: the run ends and its save is dropped.
    /// </summary>
    public void GameOver(bool isOver)
    {
        if (isOver)
            File.Delete(SavePath);
        else
            Save();
    }
}
