/*
 * Data contracts for one page whose checksum verification failed, and for a collection of such
 * results as carried by ChecksumCheckFailedException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;
using Replay.Common.Contracts.Metadata.Exchange;

namespace Replay.Core.Contracts.Exchange.ChecksumChecks
{
    [Serializable]
    [DataContract(Name = "pageVerificationFailedResult",
        Namespace = O3Namespace.Management.Api._2010._05)]
    public class PageVerificationFailedResult
    {
        /// <summary>
        /// Serialized as "edbVersion", not under the property's name.
        /// </summary>
        [DataMember(Name = "edbVersion")]
        public ExchangeServerVersion ExchangeServerVersion { get; set; }

        /// <summary>
        /// The page number and both checksums are kept as strings, so their format depends on
        /// whoever fills them.
        /// </summary>
        [DataMember(Name = "pageNumber")]
        public string PageNumber { get; set; }

        [DataMember(Name = "actualChecksum")]
        public string ActualChecksum { get; set; }

        [DataMember(Name = "expectedChecksum")]
        public string ExpectedChecksum { get; set; }
    }

    [Serializable]
    [CollectionDataContract(Name = "pageVerificationFailedResults",
        Namespace = O3Namespace.Management.Api._2010._05)]
    public class PageVerificationFailedResultCollection : System.Collections.ObjectModel.Collection<PageVerificationFailedResult>
    {
        public PageVerificationFailedResultCollection()
        {
        }
        /// <summary>
        /// Collection&lt;T&gt; wraps the given list rather than copying it, so changes made through
        /// either are seen by both. A null list throws ArgumentNullException.
        /// </summary>
        public PageVerificationFailedResultCollection(IList<PageVerificationFailedResult> pageVerificationFailedResults)
            : base(pageVerificationFailedResults)
        {
        }
    }
}
