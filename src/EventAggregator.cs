using Zenject;

/// <summary>
/// The game's event hub: every group signal is passed on as one EventAggregatorSignal.
/// </summary>
public class EventAggregator
{
    public EventAggregator(SignalBus signalBus)
    {
        signalBus.Subscribe<CraftSignal>(signal => signalBus.Fire(new EventAggregatorSignal { Name = signal.Name }));
        signalBus.Subscribe<PlayerSignal>(signal => signalBus.Fire(new EventAggregatorSignal { Name = signal.Name }));
        signalBus.Subscribe<InventorySignal>(signal => signalBus.Fire(new EventAggregatorSignal { Name = signal.Name }));
        signalBus.Subscribe<AttackSignal>(signal => signalBus.Fire(new EventAggregatorSignal { Name = signal.Name }));
    }
}
