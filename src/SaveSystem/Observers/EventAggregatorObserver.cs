using System;
using Zenject;

namespace SaveSystem.Observers
{
    /// <summary>
    /// Has the game saved on every event that the hub passes on, until it is disposed.
    /// </summary>
    public class EventAggregatorObserver : IDisposable
    {
        private readonly SignalBus _signalBus;

        public EventAggregatorObserver(SignalBus signalBus)
        {
            _signalBus = signalBus;
            _signalBus.Subscribe<EventAggregatorSignal>(OnEvent);
        }

        private void OnEvent(EventAggregatorSignal signal)
        {
            SaveController.instance.Save();
        }

        public void Dispose()
        {
            _signalBus.Unsubscribe<EventAggregatorSignal>(OnEvent);
        }
    }
}
