/*
 * Sealed exception for a transfer that is already active. Its localized message is formatted from
 * the transfer id, and the id is kept as text across serialization under the key Id.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    [Serializable]
    public sealed class TransferAlreadyActiveException : Common.Contracts.ReplayException
    {
        public TransferAlreadyActiveException(Guid id)
            : base(Localization.Base.Contracts.SafeFormatter.Format(
                       TransferLocalization.Culture, TransferLocalization.TransferIsAlreadyActiveException, id))
        {
            // Id holds the Guid in its default hyphenated form, which GetObjectData writes and the
            // serialization constructor reads back.
            Id = id.ToString();
        }

        [Obsolete("This ctor is for serialiation only", true)]
        protected TransferAlreadyActiveException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Id = (string)info.GetValue("Id", typeof(string));
        }

        public string Id { get; private set;}

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("Id", Id);
        }
    }
}
