/*
 * Background job request for a rollup that carries an upper bound time for agent rollup.
 */
namespace Replay.Core.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;

    using BackgroundJobs;

    [DataContract(Name = "rollupJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RollupJobRequest : BackgroundJobRequest
    {
        /// <summary>
        /// It has no DataMember attribute, so the DataContract serializer leaves it out.
        /// </summary>
        public DateTime AgentRollupUpperBoundTime { get; set; }
    }
}
