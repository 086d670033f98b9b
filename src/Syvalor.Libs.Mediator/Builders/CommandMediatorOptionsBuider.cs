/*
 * Collects the types the mediator will register, through chained fluent calls made in the
 * configure action, and hands them to the container setup as one options object. Handlers and
 * validators are found by scanning the assembly of a marker type, and repeat scans skip types
 * whose full name is already listed. The first validator scan also appends the validation
 * middleware.
 */
namespace Syvalor.Libs.Mediator.Builders
{
    using Cqrs.Interfaces;
    using Defaults;
    using Interfaces;
    using Options;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Validator.Interfaces;

    public class CommandMediatorOptionsBuider
    {
        private readonly List<Type> _handlerTypes;
        private readonly List<Type> _mediatorMiddlewares;
        private readonly List<Type> _validatorTypes;

        public CommandMediatorOptionsBuider()
        {
            _handlerTypes = new List<Type>();
            _mediatorMiddlewares = new List<Type>();
            _validatorTypes = new List<Type>();
        }

        public CommandMediatorOptionsBuider WithHandlersFromAssemblyOf<T>() where T : ICommandHandler
        {
            // A type matches only when one of its interfaces itself inherits ICommandHandler, so a
            // class implementing ICommandHandler alone is not picked.
            var handlerTypes = typeof(T).Assembly.GetTypes()
                .Where((x) => x.GetInterfaces()?.Any((y) => y.GetInterfaces()?.Contains(typeof(ICommandHandler)) == true) == true)
                .Where(x => !_handlerTypes.Any(y => y.FullName == x.FullName));

            _handlerTypes.AddRange(handlerTypes);

            return this;
        }

        /// <summary>
        /// No duplicate check here; adding the same middleware twice lists it twice, though the
        /// container keeps one registration under its name.
        /// </summary>
        public CommandMediatorOptionsBuider AddMiddleware<T>() where T : ICommandMediatorMiddleware
        {
            _mediatorMiddlewares.Add(typeof(T));
            return this;
        }

        /// <summary>
        /// Only types whose direct base type implements IValidator match, and later registration
        /// uses that base type, so a class implementing IValidator directly is skipped.
        /// </summary>
        public CommandMediatorOptionsBuider WithValidatorsFromAssemblyOf<T>() where T : IValidator
        {
            var validators = typeof(T)
                .Assembly
                .GetTypes()
                .Where((x) => x.BaseType?.GetInterfaces()?.Contains(typeof(IValidator)) == true)
                .Where(x => !_validatorTypes.Any(y => y.FullName == x.FullName));

            _validatorTypes.AddRange(validators);

            // The validation middleware is added once, at the current end of the list, so its
            // place among middlewares follows the order of the builder calls.
            if (!_mediatorMiddlewares.Any(x => x.FullName == typeof(CommandValidationMiddleware).FullName))
            {
                _mediatorMiddlewares.Add(typeof(CommandValidationMiddleware));
            }

            return this;
        }

        /// <summary>
        /// The builder's own lists are handed over as they are, not copied.
        /// </summary>
        internal CommandMediatorOptions Build()
        {
            return new CommandMediatorOptions()
            {
                HandlerTypes = _handlerTypes,
                MiddlewareTypes = _mediatorMiddlewares,
                ValidatorTypes = _validatorTypes
            };
        }
    }
}
