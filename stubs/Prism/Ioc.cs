// Stand-in for Prism's Prism.Ioc and Prism.Unity.Ioc, which no registry serves: the container
// members that the parts call, over the served Unity container.
using System;
using Unity;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        IContainerRegistry Register(Type from, Type to);
        IContainerRegistry Register(Type from, Type to, string name);
        IContainerRegistry Register<TFrom, TTo>() where TTo : TFrom;
        IContainerRegistry Register<T>();
        IContainerRegistry RegisterInstance<T>(T instance);
    }

    public interface IContainerExtension : IContainerRegistry
    {
        object Resolve(Type type);
        object Resolve(Type type, string name);
        T Resolve<T>();
    }
}

namespace Prism.Unity.Ioc
{
    using Prism.Ioc;

    /// <summary>
    /// Transient registrations in the Unity container, unnamed unless a name is given; it registers itself as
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

        public IContainerRegistry Register(Type from, Type to) => Register(from, to, null);

        public IContainerRegistry Register(Type from, Type to, string name)
        {
            Instance.RegisterType(from, to, name);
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

        public object Resolve(Type type, string name) => Instance.Resolve(type, name);

        public T Resolve<T>() => Instance.Resolve<T>();
    }
}
