/*
 * Lets a step inspect a command before its handler runs and stop the send.
 */
namespace Syvalor.Libs.Mediator.Interfaces
{
    using Defaults;
    using Syvalor.Libs.Cqrs.Interfaces;

    public interface ICommandMediatorMiddleware
    {
        CommandMiddewareResponse Intercept<T>(T command) where T : class, ICommandInput;
    }
}
