namespace Syvalor.Libs.Mediator.Extensions
{
    using System;
    using Builders;
    using Options;
    using Prism.Ioc;
    using Prism.Unity.Ioc;
    using Interfaces;
    using Services;
    using System.Collections.Generic;
    using System.Linq;

    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Only works with the Unity container; any other IContainerExtension yields an empty
        /// sequence. Matches registrations whose registered type is exactly T, so a type registered
        /// under a derived interface is not found.
        /// </summary>
        public static IEnumerable<T> ResolveAll<T>(this IContainerExtension extension) where T : class
        {
            if (extension is UnityContainerExtension container)
            {
                foreach (var registration in container.Instance.Registrations.Where(x => x.RegisteredType == typeof(T)))
                {
                    yield return extension.Resolve(registration.RegisteredType, registration.Name) as T;
                }
            }
        }

        public static void RegisterMediator(this IContainerRegistry services, Action<CommandMediatorOptionsBuider> configureOptions)
        {
            var builder = new CommandMediatorOptionsBuider();

            configureOptions(builder);

            var options = builder.Build();

            // Each type is registered under every interface it implements, so a middleware or
            // handler becomes resolvable through all of them. Middlewares and validators are
            // named after their type, so several of them stand side by side for ResolveAll.
            foreach (var type in options.MiddlewareTypes)
            {
                foreach (var inter in type.GetInterfaces())
                {
                    services.Register(inter, type, type.FullName);
                }
            }

            foreach (var type in options.HandlerTypes)
            {
                foreach (var inter in type.GetInterfaces())
                {
                    services.Register(inter, type);
                }
            }

            // Validators are registered under their direct base type, which is how
            // ResolveAll<AbstractValidator<T>> finds them later.
            foreach (var type in options.ValidatorTypes)
            {
                services.Register(type.BaseType, type, type.FullName);
            }

            services.Register<ICommandMediator, CommandMediator>();
        }
    }
}
