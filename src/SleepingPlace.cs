/*
 * Sleeping is offered only at night. When used, the screen fades to black, and after a 1.5-second
 * pause the clock moves ahead by SLEEP_TIME before extras are cleared and player stats are
 * updated.
 */
using UnityEngine;
using System.Collections;
using GameItems;

public class SleepingPlace : InteractableBase
{
    const float SLEEP_TIME = 800f;

    public override GameObject icon { get; set; }
    public override float interactTime
    {
        get
        {
            return 1f;
        }
    }
    public override string path
    {
        get
        {
            return IconPath.SleepIcon.ToString();
        }
    }
    public override bool canInteract
    {
        get
        {
            return SunController.IsNight;
        }
    }
    public override void Use()
    {
        Sleep();
    }

    public void Sleep()
    {
        // Night is checked again here because Sleep is public and can be called directly, but the
        // icon is removed either way.
        if (SunController.IsNight) StartCoroutine(Sleeping());
        DespawnIcon();
    }
    public IEnumerator Sleeping()
    {
        StartCoroutine(InterfaceController.Instance.InterfaceSleep(3, Color.black));
        // This wait ignores Time.timeScale, so it still runs out if the game is paused.
        yield return new WaitForSecondsRealtime(1.5f);
        SunController.Instance.CurrentDayTime += SLEEP_TIME;
        SunController.Instance.SkipTime(SLEEP_TIME);
        PickupTrigger.instance.RemoveExtras();
        PlayerStats.instance.Sleep();
    }
}
