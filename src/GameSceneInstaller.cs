/*
 * Sets up the game scene's Zenject container with an eagerly created EventAggregator singleton and
 * five signal types, plus a save observer when the inspector flag is set.
 */
using UnityEngine;
using Zenject;

public class GameSceneInstaller : MonoInstaller<GameSceneInstaller>
{
    [SerializeField] bool _installSave;

    public override void InstallBindings()
    {
        Container.Bind<EventAggregator>().AsSingle().NonLazy();

        InstallEvents();

        if (_installSave)
            InstallSaveObservers();
    }

    private void InstallEvents()
    {
        Container.DeclareSignal<CraftSignal>();
        Container.DeclareSignal<PlayerSignal>();
        Container.DeclareSignal<EventAggregatorSignal>();
        Container.DeclareSignal<InventorySignal>();
        Container.DeclareSignal<AttackSignal>();
    }

    private void InstallSaveObservers()
    {
        Container.Bind<SaveSystem.Observers.EventAggregatorObserver>().AsSingle().NonLazy();
        // Reuses the single observer instance bound above, so Zenject can call Dispose on it when
        // the scene's container is torn down.
        Container.Bind<System.IDisposable>().To<SaveSystem.Observers.EventAggregatorObserver>().AsSingle().NonLazy();
    }
}
