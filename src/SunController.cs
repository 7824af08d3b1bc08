using GALMEZA.Patterns;
using UnityEngine;

public class SunController : SingletonMonoBehaviour<SunController>
{
    // The day's last NIGHT_LENGTH is the night: a sleep that long from any time of it wakes by day.
    public const float DAY_LENGTH = 2400f;
    public const float NIGHT_LENGTH = 800f;

    public float CurrentDayTime;

    public static bool IsNight
    {
        get { return Instance.CurrentDayTime >= DAY_LENGTH - NIGHT_LENGTH; }
    }

    /// <summary>
    /// The skipped time is already added to CurrentDayTime; past the day's end it rolls over.
    /// </summary>
    public void SkipTime(float time)
    {
        CurrentDayTime %= DAY_LENGTH;
        Debug.Log("[SunController] Skipped " + time + ", the time is now " + CurrentDayTime);
    }
}
