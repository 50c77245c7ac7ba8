/*
 * Exception for appliance restrictions, thrown for example when RepositoriesLimitations is asked
 * for a size limit that was never set.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Limitation
{
    [Serializable]
    public class ApplianceRestrictionException : Replay.Common.Contracts.ReplayException
    {
        public ApplianceRestrictionException() { }

        public ApplianceRestrictionException(string message) : base(message) { }

        public ApplianceRestrictionException(string message, Exception ex) : base(message, ex) { }

        /// <summary>
        /// Serialization constructor that lets the exception be rebuilt when it is deserialized.
        /// </summary>
        protected ApplianceRestrictionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
