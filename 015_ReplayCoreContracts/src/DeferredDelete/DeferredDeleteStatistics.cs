namespace Replay.Core.Contracts.DeferredDelete
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The size of a repository's deferred delete queue.
    /// </summary>
    [Serializable]
    [DataContract(Name = "deferredDeleteStatistics", Namespace = O3Namespace.Management.Api._2010._05)]
    public class DeferredDeleteStatistics
    {
        [DataMember(Name = "pendingItemsCount")]
        public long PendingItemsCount { get; set; }

        [DataMember(Name = "pendingBytes")]
        public ulong PendingBytes { get; set; }
    }
}
