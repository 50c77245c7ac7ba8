/*
 * Background job request naming the Exchange DLL files to download for a given Exchange server
 * version and agent.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;
using Replay.Common.Contracts.Metadata.Exchange;

namespace Replay.Core.Contracts.Exchange
{
    [DataContract(
        Name = "downloadExchangeDllsJobRequest",
        Namespace = O3Namespace.Management.Api._2010._05)]
    public class DownloadExchangeDllsJobRequest : BackgroundJobRequest
    {
        public DownloadExchangeDllsJobRequest()
        {
            // Starts with an empty dictionary so callers can add entries at once.
            // DataContractSerializer skips constructors, so after deserialization the value is
            // whatever the message held.
            DllsToDownload = new FileNameDictionary();
        }

        [DataMember(Name = "dllsToDownload")]
        public FileNameDictionary DllsToDownload { get; set; }

        [DataMember(Name = "exchangeServerVersion")]
        public ExchangeServerVersion ExchangeServerVersion { get; set; }

        /// <summary>
        /// Specifies the realAgentId of the real agent.
        /// </summary>
        [DataMember(Name = "realAgentId")]
        public Guid RealAgentId { get; set; }
    }
}
