/*
 * Tests the bed: at night, interacting with it fades the screen to black, sleeps until day and
 * refills energy, while by day using it only drops its icon. The player starts at 10 energy so a
 * refill to 100 shows.
 */
using GameItems;
using UnityEngine;
using Xunit;

public class SleepTests : SceneTest
{
    readonly PlayerStats _player;
    readonly SleepingPlace _bed;

    /// <summary>
    /// An interactable that can always be used, takes no time and does nothing, kept beside the bed
    /// to show that only the bed leaves the pickup list.
    /// </summary>
    class Chest : InteractableBase
    {
        public override GameObject icon { get; set; }
        public override float interactTime { get { return 0f; } }
        public override string path { get { return "ChestIcon"; } }
        public override bool canInteract { get { return true; } }
        public override void Use() { }
    }

    public SleepTests()
    {
        Engine.Load<SunController>("Sun");
        Engine.Load<InterfaceController>("Interface");
        _player = Engine.Load<PlayerStats>("Player");
        Engine.Load<PickupTrigger>("PickupTrigger");
        _bed = Engine.Load<SleepingPlace>("Bed");
        _player.energy = 10f;
    }

    [Fact]
    public void AtNightThePlayerSleepsAtTheBedInReachUntilDay()
    {
        var chest = Engine.Load<Chest>("Chest");
        SunController.Instance.CurrentDayTime = 1600f;
        PickupTrigger.instance.Add(_bed);
        PickupTrigger.instance.Add(chest);
        Assert.Equal("SleepIcon", _bed.icon.name);

        // At 1600 the bed has its sleep icon; the overlay is clear at 0.875 s and black at 1 s
        // with the clock unchanged; 1.5 s later the time is 0, and another 1.5 s clears the
        // overlay.
        PickupTrigger.instance.Interact();
        Engine.Run(0.875f);
        Assert.Equal(Color.clear, InterfaceController.Instance.overlay);
        Engine.Run(0.125f);
        Assert.Equal(Color.black, InterfaceController.Instance.overlay);
        Assert.Equal(1600f, SunController.Instance.CurrentDayTime);

        Engine.Run(1.5f);
        Assert.Equal(0f, SunController.Instance.CurrentDayTime);
        Assert.False(SunController.IsNight);
        Assert.Equal(100f, _player.energy);
        Assert.Equal(new InteractableBase[] { chest }, PickupTrigger.instance.interactables);
        Assert.Null(_bed.icon);
        Assert.NotNull(chest.icon);

        Engine.Run(1.5f);
        Assert.Equal(Color.clear, InterfaceController.Instance.overlay);
    }

    [Fact]
    public void ByDayTheBedOnlyRemovesItsIcon()
    {
        // 1599 is still day, so adding the bed gives it no icon, and using it changes neither
        // time, energy nor overlay.
        SunController.Instance.CurrentDayTime = 1599f;
        PickupTrigger.instance.Add(_bed);
        Assert.Null(_bed.icon);

        _bed.icon = new GameObject("SleepIcon");
        _bed.Use();
        Engine.Run(3f);
        Assert.Null(_bed.icon);
        Assert.Equal(1599f, SunController.Instance.CurrentDayTime);
        Assert.Equal(10f, _player.energy);
        Assert.Equal(Color.clear, InterfaceController.Instance.overlay);
    }
}
