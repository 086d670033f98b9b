namespace Syvalor.Libs.Cqrs.Interfaces
{
    /// <summary>
    /// Marks a command that the mediator can send to its handler.
    /// </summary>
    public interface ICommandInput
    {
    }
}
