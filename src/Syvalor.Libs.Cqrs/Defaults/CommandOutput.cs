/*
 * Default ICommandOutput: a settable outcome kind plus message array, built through four static
 * factories that each fix one ECommandOutputType and keep the caller's messages.
 */
using System;
using Syvalor.Libs.Cqrs.Interfaces;
using Syvalor.Libs.Cqrs.Enums;

namespace Syvalor.Libs.Cqrs.Defaults
{
    public class CommandOutput : ICommandOutput
    {
        public ECommandOutputType Type { get; set; }
        public string[] Messages { get; set; }

        /// <summary>
        /// Called with no arguments, Messages becomes an empty array; an explicitly passed array,
        /// or null, is stored as given.
        /// </summary>
        public static CommandOutput Success(params string[] message) => new CommandOutput { Type = ECommandOutputType.Success, Messages = message };
        public static CommandOutput Error(params string[] message) => new CommandOutput { Type = ECommandOutputType.Error, Messages = message };
        public static CommandOutput Warning(params string[] message) => new CommandOutput { Type = ECommandOutputType.Warning, Messages = message };
        public static CommandOutput Information(params string[] message) => new CommandOutput { Type = ECommandOutputType.Information, Messages = message };
    }
}
