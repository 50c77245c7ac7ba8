/*
 * Minimal snapshot of the setup job: its status and its current phase as free text.
 */
using System;
using System.Runtime.Serialization;
using Replay.Reporting.Contracts;

namespace Replay.Core.Contracts.Appliance.Ftbu
{
    /// <summary>
    /// Basic ftbu setup job state
    /// </summary>
    [Serializable]
    [DataContract(Name = "basicFtbuSetupJobState", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class BasicFtbuSetupJobState
    {
        [DataMember(Name = "status")]
        public JobStatus Status { get; set; }
        
        /// <summary>
        /// Kept as a plain string, so no fixed set of phase values is enforced.
        /// </summary>
        [DataMember(Name="phase")]
        public string Phase { get; set; }
    }
}
