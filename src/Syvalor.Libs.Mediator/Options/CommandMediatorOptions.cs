/*
 * Holds the handler, middleware and validator types collected by the builder, for registration.
 */
namespace Syvalor.Libs.Mediator.Options
{
    using System;
    using System.Collections.Generic;

    internal class CommandMediatorOptions
    {
        public List<Type> HandlerTypes { get; set; }

        public List<Type> MiddlewareTypes { get; set; }

        public List<Type> ValidatorTypes { get; set; }
    }
}
