/*
 * Carries a middleware's verdict: whether sending goes on to the next middleware and the handler,
 * and the output returned when it stops.
 */
namespace Syvalor.Libs.Mediator.Defaults
{
    using Syvalor.Libs.Cqrs.Interfaces;

    public class CommandMiddewareResponse
    {
        public CommandMiddewareResponse(bool canContitue = true, ICommandOutput commandResponse = null)
        {
            CanContitue = canContitue;
            CommandResponse = commandResponse;
        }

        public bool CanContitue { get; set; }

        public ICommandOutput CommandResponse { get; set; }
    }
}
