// The host's part: builds the scene as Unity would load it from the scene file, runs frames, has the
// ad network answer, then plays a rewarded ad, a night's sleep, a game event and the scene's close.
using System;
using AppodealAds.Unity.Android;
using GALMEZA.Plugins.Advertise.Appodeal;
using GameItems;
using UnityEngine;
using Zenject;

class Program
{
    static void Main()
    {
        Engine.Load<SunController>("Sun");
        Engine.Load<InterfaceController>("Interface");
        Engine.Load<ErrorDialog>("ErrorDialog");
        var player = Engine.Load<PlayerStats>("Player");
        Engine.Load<SaveController>("SaveController");
        Engine.Load<CraftManager>("CraftManager");
        Engine.Load<PickupTrigger>("PickupTrigger");
        Engine.Load<AdvertiseManager>("AdvertiseManager");
        var button = Engine.Load<AdvertiseCaller>("GoldButton",
            ("_avalible", new[] { AdvertiseTypes.REWARDED_VIDEO }), ("_reward", RewardTypes.Gold));
        var bed = Engine.Load<SleepingPlace>("Bed");
        var installer = Engine.Load<GameSceneInstaller>("Installer", ("_installSave", true));
        var context = Engine.Load<SceneContext>("SceneContext", ("_monoInstallers", new MonoInstaller[] { installer }));

        Engine.Run(1f);
        AndroidAppodealClient.Network.Answer(true);
        Engine.Run(3f);

        Console.WriteLine("> The gold button is pressed");
        button.Call();
        Console.WriteLine("> At night, the tired player uses the bed");
        SunController.Instance.CurrentDayTime = 2000f;
        player.energy = 10f;
        PickupTrigger.instance.Add(bed);
        PickupTrigger.instance.Interact();
        Engine.Run(5f);
        Console.WriteLine("> A craft is completed");
        context.Container.Resolve<SignalBus>().Fire(new CraftSignal { Name = EventConstants.Craft.CRAFT_OBJECT });
        Console.WriteLine(string.Join(", ", System.IO.File.ReadAllLines(SaveController.SavePath)));
        Engine.Close();
    }
}
