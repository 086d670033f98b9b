/*
 * Outcome kinds a command result reports through ICommandOutput.Type.
 */
namespace Syvalor.Libs.Cqrs.Enums
{
    public enum ECommandOutputType
    {
        /// <summary>
        /// As the first member, Error is value 0, so an unset Type reads as Error.
        /// </summary>
        Error,
        Warning,
        Information,
        Success
    }
}
