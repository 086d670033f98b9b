using Syvalor.Libs.Cqrs.Enums;
using System.Threading.Tasks;

namespace Syvalor.Libs.Cqrs.Interfaces
{
    /// <summary>
    /// Each handler takes one input type; ICommandInput constrains T so only inputs can be handled.
    /// </summary>
    public interface ICommandHandler<T> : ICommandHandler where T : ICommandInput
    {
        Task<ICommandOutput> Handle(T command);
    }

    /// <summary>
    /// Non-generic base by which the mediator finds handlers in an assembly.
    /// </summary>
    public interface ICommandHandler
    {
    }
}
