/*
 * Exception raised when the current culture cannot be set; it optionally wraps the underlying
 * cause.
 */
using System;

namespace Replay.Localization.Base.Contracts
{
    [Serializable]
    public class CannotSetCultureException : Exception {
        public CannotSetCultureException(string message)
            : base(message)
        {
        }

        public CannotSetCultureException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
