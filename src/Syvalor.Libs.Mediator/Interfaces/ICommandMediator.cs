/*
 * Sends a command through the middleware chain to its handler and returns the handler's output as
 * a task.
 */
namespace Syvalor.Libs.Mediator.Interfaces
{
    using Syvalor.Libs.Cqrs.Interfaces;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface ICommandMediator
    {
        Task<ICommandOutput> Send<T>(T command) where T : class, ICommandInput;

        /// <summary>
        /// Yields one task per command, in input order.
        /// </summary>
        IEnumerable<Task<ICommandOutput>> Send<T>(IEnumerable<T> commands) where T : class, ICommandInput;
    }
}
