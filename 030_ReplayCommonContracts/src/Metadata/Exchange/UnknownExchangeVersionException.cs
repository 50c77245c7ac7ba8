using System;

namespace Replay.Common.Contracts.Metadata.Exchange
{
    [Serializable]
    public class UnknownExchangeVersionException : ReplayException
    {
        /// <summary>
        /// The message reports the local machine name and the version found, and lists version
        /// prefixes that are recognised.
        /// </summary>
        public UnknownExchangeVersionException(string version)
            : base(string.Format(MetadataLocalization.Culture,
                MetadataLocalization.ExchangeServerNotRecognizedVersionExceptionMessage, Environment.MachineName,
                version, "Version 6.5", "Version 8.", "Version 14."))
        {
        }
    }
}
