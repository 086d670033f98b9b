/*
 * Runs every validator registered for the command's type and stops the send with a warning output
 * when any of them reports a message. With no validators, or none resolvable, the command passes
 * through.
 */
namespace Syvalor.Libs.Mediator.Defaults
{
    using Cqrs.Interfaces;
    using Interfaces;
    using Prism.Ioc;
    using Syvalor.Libs.Cqrs.Defaults;
    using Syvalor.Libs.Mediator.Extensions;
    using Syvalor.Libs.Validator.Abstracts;
    using System.Linq;

    public class CommandValidationMiddleware : ICommandMediatorMiddleware
    {
        private readonly IContainerExtension _container;

        public CommandValidationMiddleware(IContainerExtension container)
        {
            _container = container;
        }
        public CommandMiddewareResponse Intercept<T>(T command) where T : class, ICommandInput
        {
            // Matches registrations whose type is exactly AbstractValidator<T>, where T is the
            // static type of the command, so validators for a base type of the command are not
            // found.
            var validators = _container.ResolveAll<AbstractValidator<T>>();
            if (validators == null || !validators.Any())
            {
                return new CommandMiddewareResponse();
            }

            // Messages from all validators are gathered, so one warning lists every failure, not
            // only the first.
            var messages = validators
                .SelectMany((validator) =>  validator.Validate(command)).ToArray();

            if (messages.Any())
            {
                return new CommandMiddewareResponse(false, CommandOutput.Warning(messages));
            }

            return new CommandMiddewareResponse();
        }
    }
}
