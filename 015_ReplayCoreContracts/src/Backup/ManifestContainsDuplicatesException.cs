/*
 * Defines an exception derived from ReplayException that is named for a manifest holding duplicate
 * entries; it adds no state of its own, and each constructor passes its arguments straight to the
 * base class.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Backup
{
    [Serializable]
    public class ManifestContainsDuplicatesException : ReplayException
    {
        public ManifestContainsDuplicatesException()
        {
        }

        public ManifestContainsDuplicatesException(string message)
            :
                base(message)
        {
        }

        public ManifestContainsDuplicatesException(string message, Exception innerException)
            :
                base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, which the Serializable attribute calls for
        /// when the exception crosses a serialization boundary.
        /// </summary>
        protected ManifestContainsDuplicatesException(SerializationInfo info, StreamingContext context)
            :
                base(info, context)
        {
        }
    }
}
