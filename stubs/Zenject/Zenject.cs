// Small replacement for Zenject: the installer, container and signal bus that GameSceneInstaller uses.
// Microsoft.Extensions.DependencyInjection does the injection; SceneContext runs the installers.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using UnityEngine;

namespace Zenject
{
    public class DiContainer
    {
        internal readonly ServiceCollection Services = new ServiceCollection();
        internal readonly List<Type> NonLazyTypes = new List<Type>();
        readonly SignalBus _signalBus = new SignalBus();
        ServiceProvider _provider;

        public DiContainer()
        {
            // The signal bus is bound from the start here; Zenject binds it only once
            // SignalBusInstaller.Install is called.
            Services.AddSingleton(_signalBus);
        }

        public ConcreteBinder Bind<TContract>()
        {
            return new ConcreteBinder(this, typeof(TContract));
        }

        public void DeclareSignal<TSignal>()
        {
            _signalBus.Declare(typeof(TSignal));
        }

        public TContract Resolve<TContract>()
        {
            return _provider.GetRequiredService<TContract>();
        }

        internal void ResolveRoots()
        {
            _provider = Services.BuildServiceProvider();
            foreach (var type in NonLazyTypes)
                _provider.GetRequiredService(type);
        }

        internal void Dispose()
        {
            _provider.Dispose();
        }
    }

    public class ConcreteBinder
    {
        readonly DiContainer _container;
        readonly Type _contract;
        Type _concrete;

        public ConcreteBinder(DiContainer container, Type contract)
        {
            _container = container;
            _contract = _concrete = contract;
        }

        public ConcreteBinder To<TConcrete>()
        {
            _concrete = typeof(TConcrete);
            return this;
        }

        // One instance per concrete type, shared by every binding to it.
        public ConcreteBinder AsSingle()
        {
            if (!_container.Services.Any(service => service.ServiceType == _concrete))
                _container.Services.AddSingleton(_concrete);
            if (_contract != _concrete)
                _container.Services.AddSingleton(_contract, provider => provider.GetRequiredService(_concrete));
            return this;
        }

        public void NonLazy()
        {
            _container.NonLazyTypes.Add(_contract);
        }
    }

    public class SignalBus
    {
        readonly Dictionary<Type, Delegate> _subscriptions = new Dictionary<Type, Delegate>();

        internal void Declare(Type signalType)
        {
            _subscriptions[signalType] = null;
        }

        public void Subscribe<TSignal>(Action<TSignal> callback)
        {
            _subscriptions[typeof(TSignal)] = Delegate.Combine(Subscriptions(typeof(TSignal)), callback);
        }

        public void Unsubscribe<TSignal>(Action<TSignal> callback)
        {
            // Removing a callback that is not subscribed does nothing here; Zenject throws for
            // that and offers TryUnsubscribe instead.
            _subscriptions[typeof(TSignal)] = Delegate.Remove(Subscriptions(typeof(TSignal)), callback);
        }

        public void Fire<TSignal>(TSignal signal)
        {
            var callbacks = (Action<TSignal>)Subscriptions(typeof(TSignal));
            if (callbacks != null)
                callbacks(signal);
        }

        Delegate Subscriptions(Type signalType)
        {
            Delegate callbacks;
            if (!_subscriptions.TryGetValue(signalType, out callbacks))
                throw new InvalidOperationException("Signal " + signalType.Name + " is not declared");
            return callbacks;
        }
    }

    public abstract class MonoInstaller : MonoBehaviour
    {
        public DiContainer Container { get; internal set; }

        public abstract void InstallBindings();
    }

    public abstract class MonoInstaller<TDerived> : MonoInstaller where TDerived : MonoInstaller<TDerived>
    {
    }

    // Runs the installers and creates the NonLazy instances when the scene starts; disposes what the
    // container made when the scene closes.
    public class SceneContext : MonoBehaviour
    {
        [SerializeField] MonoInstaller[] _monoInstallers;

        public DiContainer Container { get; private set; }

        void Awake()
        {
            Container = new DiContainer();
            foreach (var installer in _monoInstallers)
            {
                installer.Container = Container;
                installer.InstallBindings();
            }
            Container.ResolveRoots();
        }

        void OnDisable()
        {
            Container.Dispose();
        }
    }
}
