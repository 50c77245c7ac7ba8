/*
 * Exception whose message is built from a localized format in the localization culture, naming the
 * store and its unrecognized store type.
 */
using System;

namespace Replay.Common.Contracts.Metadata.Exchange
{
    [Serializable]
    public class UnknownMailStoreTypeException : ReplayException
    {
        public UnknownMailStoreTypeException(string storeName, string storeType)
            : base(string.Format(MetadataLocalization.Culture, MetadataLocalization.MailStoreUnrecognizedClassExceptionMessage, storeName, storeType))
        {
        }
    }
}
