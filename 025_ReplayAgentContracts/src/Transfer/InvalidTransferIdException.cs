/*
 * Exception for an invalid transfer id. Its message is built from a localized template, with the
 * id formatted in the localization culture.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    using Replay.Common.Contracts;
    using Replay.Localization.Base.Contracts;

    [Serializable]
	public sealed class InvalidTransferIdException : ReplayException
	{
        public InvalidTransferIdException(Guid id)
            : base(SafeFormatter.Format(TransferLocalization.Culture, TransferLocalization.TransferIdNotValidException, id))
        {
        }

        /// <summary>
        /// Marking this obsolete as an error blocks direct calls in code, while reflection-based
        /// deserialization can still reach it.
        /// </summary>
        [Obsolete("This ctor is for serialiation only", true)]
        protected InvalidTransferIdException(SerializationInfo info, StreamingContext context)
            : base (info, context)
        {}
	}
}
