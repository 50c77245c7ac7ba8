namespace Replay.Core.Contracts.Transfer
{

    /// <summary>
    /// Represents types of priority changes.
    /// </summary>
    public enum PriorityChangeType
    {
        /// <summary>
        /// No change.
        /// </summary>
        None,

        /// <summary>
        /// Increase the priority of an entry by one position.
        /// </summary>
        MoveUp,

        /// <summary>
        /// Give an entry the highest priority.
        /// </summary>
        MoveToTop,

        /// <summary>
        /// Decrease the priority of an entry by one position.
        /// </summary>
        MoveDown,

        /// <summary>
        /// Give an entry the lowest priority.
        /// </summary>
        MoveToBottom
    }
}
