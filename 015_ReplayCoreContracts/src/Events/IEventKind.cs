namespace Replay.Core.Contracts.Events
{
    /// <summary>
    /// Kinds form a dotted hierarchy. IsPartOfHierarchy takes the full name of an ancestor, such as
    /// "Job.Pass", and tests membership against it.
    /// </summary>
    public interface IEventKind
    {
        /// <summary>
        /// Gets the full html event name such as "Job.Pass.SendingData.Sending"
        /// </summary>
        string EventFullName { get; }

        /// <summary>
        /// Gets the friendly name of the event.
        /// </summary>
        string EventFriendlyName { get; }

        /// <summary>
        /// Determines if the event is part of specified hierarchy.
        /// </summary>
        /// <param name="eventHierarchy">Full elent name</param>
        /// <returns></returns>
        bool IsPartOfHierarchy(string eventHierarchy);
    }
}
