/*
 * ReplayException raised for mountability-check errors. It has four constructors plus a
 * serialization constructor, and it derives from ReplayException, not
 * DatabaseCheckFailedBaseException as MountabilityCheckFailedException does.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Exchange.MountabilityChecks
{
    [Serializable]
    public class MountabilityCheckErrorException : ReplayException
    {
        public MountabilityCheckErrorException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

        /// <summary>
        /// Without a message, the localized unknown-mountability-check-error text is used, which
        /// the parameterless constructor also uses.
        /// </summary>
        public MountabilityCheckErrorException(Exception innerException)
            : this(CoreContractsLocalization.UnknownMountabilityCheckError, innerException)
        {

        }

        public MountabilityCheckErrorException(string message)
            : base(message)
        {

        }

        public MountabilityCheckErrorException()
            : this(CoreContractsLocalization.UnknownMountabilityCheckError)
        {

        }

        /// <summary>
        /// Adds no fields, so only the base state is restored.
        /// </summary>
        protected MountabilityCheckErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
