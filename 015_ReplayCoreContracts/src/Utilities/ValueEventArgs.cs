namespace Replay.Core.Contracts.Utilities
{
    using System;

    /// <summary>
    /// A generic wrapper of EventArgs
    /// </summary>
    /// <typeparam name="T">The type of value to be passed as EventArgs</typeparam>
    public class ValueEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueEventArgs&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="value">Value to be wrapped as EventArgs</param>
        public ValueEventArgs(T value)
        {
            // Value is set only here, because its setter is private, so handlers all see the value
            // given at construction.
            Value = value;
        }

        /// <summary>
        /// Gets value of EventArgs
        /// </summary>
        public T Value { get; private set; }
    }
}
