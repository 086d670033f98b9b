// Stand-in for Prism's Prism.Ioc and Prism.Unity.Ioc, which no registry serves: the container
// members that the parts call, over the served Unity container.
using System;
using Unity;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        IContainerRegistry Register(Type from, Type to);
        IContainerRegistry Register<TFrom, TTo>() where TTo : TFrom;
        IContainerRegistry Register<T>();
        IContainerRegistry RegisterInstance<T>(T instance);
    }

    public interface IContainerExtension : IContainerRegistry
    {
        object Resolve(Type type);
        T Resolve<T>();
    }
}

namespace Prism.Unity.Ioc
{
    using Prism.Ioc;

    /// <summary>
    /// Unnamed, transient registrations in the Unity container; it registers itself as
    /// IContainerExtension, so classes that take one in their constructor resolve.
    /// </summary>
    public class UnityContainerExtension : IContainerExtension
    {
        public UnityContainerExtension() : this(new UnityContainer())
        {
        }

        public UnityContainerExtension(IUnityContainer container)
        {
            Instance = container;
            Instance.RegisterInstance<IContainerExtension>(this);
        }

        public IUnityContainer Instance { get; }

        public IContainerRegistry Register(Type from, Type to)
        {
            Instance.RegisterType(from, to);
            return this;
        }

        public IContainerRegistry Register<TFrom, TTo>() where TTo : TFrom => Register(typeof(TFrom), typeof(TTo));

        public IContainerRegistry Register<T>() => Register(typeof(T), typeof(T));

        public IContainerRegistry RegisterInstance<T>(T instance)
        {
            Instance.RegisterInstance(instance);
            return this;
        }

        public object Resolve(Type type) => Instance.Resolve(type);

        public T Resolve<T>() => Instance.Resolve<T>();
    }
}
