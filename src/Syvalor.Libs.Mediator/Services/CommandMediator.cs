/*
 * Sends a command by running each resolved middleware in turn and then the one handler registered
 * for the command's type. The first middleware that says it cannot continue ends the send with its
 * output, and the handler is not reached. A null result from a middleware counts as continue.
 */
namespace Syvalor.Libs.Mediator.Services
{
    using Builders;
    using Defaults;
    using Extensions;
    using Interfaces;
    using Prism.Ioc;
    using Syvalor.Libs.Cqrs.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class CommandMediator : ICommandMediator
    {
        private readonly IContainerExtension _container;

        public CommandMediator(IContainerExtension container)
        {
            _container = container;
        }

        public Task<ICommandOutput> Send<T>(T command) where T : class, ICommandInput
        {
            try
            {
                var middlewares = _container.ResolveAll<ICommandMediatorMiddleware>();

                foreach(var middleware in middlewares)
                {
                    var result = middleware.Intercept(command);

                    if(result != null && !result.CanContitue)
                    {
                        return Task.FromResult(result.CommandResponse);
                    }
                }

                // The handler is resolved by the static type T, so a command passed as a base type
                // looks for that type's handler.
                return _container.Resolve<ICommandHandler<T>>().Handle(command);
            }
            catch (Exception e)
            {
                return Task.FromResult((ICommandOutput)Syvalor.Libs.Cqrs.Defaults.CommandOutput.Error(new string[] { e.Message }));
            }
        }

        /// <summary>
        /// Lazy: each command is sent only when its item is enumerated, and enumerating twice sends
        /// every command twice.
        /// </summary>
        public IEnumerable<Task<ICommandOutput>> Send<T>(IEnumerable<T> commands) where T : class, ICommandInput
        {
            foreach (var command in commands)
            {
                yield return Send(command);
            }
        }
    }
}
