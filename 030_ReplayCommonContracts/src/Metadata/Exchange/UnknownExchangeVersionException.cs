using System;

namespace Replay.Common.Contracts.Metadata.Exchange
{
    [Serializable]
    public class UnknownExchangeVersionException : ReplayException
    {
        /// <summary>
        /// The message reports the version found; the resource text has a placeholder for it
        /// alone, so the machine name and version prefixes after it are not shown.
        /// </summary>
        public UnknownExchangeVersionException(string version)
            : base(string.Format(MetadataLocalization.Culture,
                MetadataLocalization.ExchangeServerNotRecognizedVersionExceptionMessage, version,
                Environment.MachineName, "Version 6.5", "Version 8.", "Version 14."))
        {
        }
    }
}
