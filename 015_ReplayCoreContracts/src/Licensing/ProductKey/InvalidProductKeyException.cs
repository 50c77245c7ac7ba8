/*
 * Reports a product key that cannot be accepted. It provides the usual four exception constructors
 * on top of ReplayException and adds no state of its own.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Licensing.ProductKey
{
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors", Justification = "Seems to be a bug in fxCop.")]
    public class InvalidProductKeyException : ReplayException
    {
        public InvalidProductKeyException()
        {
        }

        public InvalidProductKeyException(string message)
            : base(message)
        {
        }

        public InvalidProductKeyException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Needed for [Serializable] exceptions so formatters can recreate them. It only forwards
        /// to the base, since the class adds no fields.
        /// </summary>
        protected InvalidProductKeyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
