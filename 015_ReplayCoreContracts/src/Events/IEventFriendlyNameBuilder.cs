namespace Replay.Core.Contracts.Events
{
    /// <summary>
    /// Represents a class, which builds infromational friendly name of the event type, given the technical event name.
    /// </summary>
    public interface IEventFriendlyNameBuilder
    {
        /// <summary>
        /// eventName is the technical name, such as the dotted EventFullName of IEventKind.
        /// </summary>
        string BuildEventFriendlyName(string eventName);
    }
}
