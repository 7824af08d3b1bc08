using System.Collections;
using GALMEZA.Patterns;
using UnityEngine;

public class InterfaceController : SingletonMonoBehaviour<InterfaceController>
{
    /// <summary>
    /// The colour laid over the screen; clear shows the game.
    /// </summary>
    public Color overlay = Color.clear;

    public IEnumerator InterfaceSleep(int seconds, Color color)
    {
        overlay = color;
        yield return new WaitForSecondsRealtime(seconds);
        overlay = Color.clear;
    }
}
