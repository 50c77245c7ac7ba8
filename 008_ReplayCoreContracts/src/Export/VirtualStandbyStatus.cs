/*
 * Serializable record of the outcome of the last virtual standby export, which Reset returns to an
 * empty state.
 */
using System;
using System.Runtime.Serialization;
using Replay.Reporting.Contracts;

namespace Replay.Core.Contracts.Export
{
    [DataContract(Namespace = ProvisioningNamespaces.ApiNamespace, Name = "virtualStandbyStatus")]
    [Serializable]
    public class VirtualStandbyStatus
    {
        [DataMember(Name = "lastExportStatus")]
        public JobStatus LastExportStatus { get; set; }

        [DataMember(Name = "lastExportDate")]
        public DateTime LastExportDate { get; set; }

        /// <summary>
        /// The wire name includes a trailing space, so payloads must match it exactly.
        /// </summary>
        [DataMember(Name = "lastSucceededExportDate ")]
        public DateTime LastSucceededExportDate { get; set; }

        [DataMember(Name = "lastExportError")]
        public string LastExportError { get; set; }

        /// <summary>
        /// Sets the status to Unknown, both dates to DateTime.MinValue and the error to null.
        /// </summary>
        public void Reset()
        {
            LastExportStatus = JobStatus.Unknown;
            LastExportDate = DateTime.MinValue;
            LastSucceededExportDate = DateTime.MinValue;
            LastExportError = null;
        }
    }
}
