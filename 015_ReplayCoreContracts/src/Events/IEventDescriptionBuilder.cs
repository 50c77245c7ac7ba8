namespace Replay.Core.Contracts.Events
{
    /// <summary>
    /// Represents a class, which builds event description.
    /// </summary>
    public interface IEventDescriptionBuilder
    {
        /// <summary>
        /// This takes a raw description and returns the built one.
        /// </summary>
        string BuildEventDescription(string eventDescription);
    }
}
