/*
 * Reports a transfer id that was rejected. The message comes from formatting the localized
 * IsNotValidTransferId template with the given id string in the localization culture.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Transfer
{
    [Serializable]
    public class InvalidTransferIdException : ReplayException
    {
        /// <summary>
        /// The raw id string is placed into the message unchanged, so null or empty input is
        /// formatted as given.
        /// </summary>
        public InvalidTransferIdException(string transferId)
            : base(SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.IsNotValidTransferId, transferId))
        {
        }

        /// <summary>
        /// Should not be used.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [Obsolete("This ctor is for serialiation only", true)]
        protected InvalidTransferIdException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
