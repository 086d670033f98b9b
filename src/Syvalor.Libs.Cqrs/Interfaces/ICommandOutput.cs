/*
 * Contract for a command's result: one outcome kind plus its messages, both settable.
 */
using Syvalor.Libs.Cqrs.Enums;
using System;

namespace Syvalor.Libs.Cqrs.Interfaces
{
    public interface ICommandOutput
    {
        ECommandOutputType Type { get; set; }
        string[] Messages { get; set; }
    }
}
