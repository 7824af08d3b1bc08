using Zenject;

/// <summary>
/// The game's event hub: every group signal is passed on as one EventAggregatorSignal.
/// </summary>
public class EventAggregator
{
    public EventAggregator(SignalBus signalBus)
    {
        void PassOn(string name)
        {
            signalBus.Fire(new EventAggregatorSignal { Name = name });
        }

        signalBus.Subscribe<CraftSignal>(signal => PassOn(signal.Name));
        signalBus.Subscribe<PlayerSignal>(signal => PassOn(signal.Name));
        signalBus.Subscribe<InventorySignal>(signal => PassOn(signal.Name));
        signalBus.Subscribe<AttackSignal>(signal => PassOn(signal.Name));
    }
}
