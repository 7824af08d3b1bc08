/*
 * Builds a Zenject scene from GameSceneInstaller and checks that game signals reach the event hub,
 * recorded through an EventAggregatorSignal subscription, and that the _installSave flag decides
 * whether they also save the game.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SaveSystem.Observers;
using UnityEngine;
using Xunit;
using Zenject;

public class InstallerTests : SceneTest
{
    readonly List<string> _passed = new List<string>();

    /// <summary>
    /// Player and SaveController are loaded before the installer and context; the subscription
    /// records each signal name the hub passes on.
    /// </summary>
    DiContainer LoadScene(bool installSave)
    {
        Engine.Load<PlayerStats>("Player");
        Engine.Load<SaveController>("SaveController");
        var installer = Engine.Load<GameSceneInstaller>("Installer", ("_installSave", installSave));
        var context = Engine.Load<SceneContext>("SceneContext", ("_monoInstallers", new MonoInstaller[] { installer }));
        context.Container.Resolve<SignalBus>().Subscribe<EventAggregatorSignal>(signal => _passed.Add(signal.Name));
        return context.Container;
    }

    [Fact]
    public void AGameEventHasTheGameSavedUntilTheSceneCloses()
    {
        var container = LoadScene(true);
        var signals = container.Resolve<SignalBus>();
        // The observer is bound as the scene's IDisposable; after Engine.Close a signal no longer
        // writes a save.
        Assert.Same(container.Resolve<EventAggregatorObserver>(), container.Resolve<IDisposable>());
        Wallet.AddGold(7);
        signals.Fire(new AttackSignal { Name = EventConstants.Attack.ATTACK });
        Assert.Equal(new[] { "Attack" }, _passed);
        // One attack signal writes the save with health, energy and the 7 gold added.
        Assert.Equal(new[] { "health=100", "energy=100", "gold=7" }, File.ReadAllLines(SaveController.SavePath));

        File.Delete(SaveController.SavePath);
        Engine.Close();
        signals.Fire(new CraftSignal { Name = EventConstants.Craft.CRAFT_OBJECT });
        Assert.False(File.Exists(SaveController.SavePath));
    }

    [Fact]
    public void WithoutTheSaveFlagEventsPassTheHubAndNothingIsSaved()
    {
        var signals = LoadScene(false).Resolve<SignalBus>();
        signals.Fire(new PlayerSignal { Name = EventConstants.Player.SLEEP });
        signals.Fire(new InventorySignal { Name = EventConstants.Inventory.GET_ITEM });
        Assert.Equal(new[] { "Sleep", "GetItem" }, _passed);
        Assert.False(File.Exists(SaveController.SavePath));
    }
}
