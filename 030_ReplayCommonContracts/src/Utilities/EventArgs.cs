using System;

namespace Replay.Common.Contracts.Utilities
{
    /// <summary>
    /// Generic EventArgs that encapsulates a type.
    /// </summary>
    /// <typeparam name="T">Used with internal class</typeparam>
    public class EventArgs<T> : EventArgs
    {
        /// <summary>
        /// Stores the value passed with the event. It cannot be changed after construction.
        /// </summary>
        public EventArgs(T value)
        {
            Value = value;
        }

        /// <summary>
        /// Gets the event value
        /// </summary>
        public T Value { get; private set; }
    }
}
