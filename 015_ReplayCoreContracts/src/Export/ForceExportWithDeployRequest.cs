using System.Runtime.Serialization;
using System.ComponentModel;
using Replay.Core.Contracts.Cloud.Deployment;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Specifies an export and deploy queue entry Id's.
    /// </summary>
    [DataContract(Name = "forceExportWithDeployResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("Specifies an export and deploy queue entry Id's.")]
    public class ForceExportWithDeployResponse
    {
        /// <summary>
        /// Gets or sets export queue entry Id.
        /// </summary>
        [DataMember(Name = "exportQueueEntryId")]
        [Description("Gets an export queue entry Id.")]
        public System.Guid ExportQueueEntryId { get; set; }

        /// <summary>
        /// Gets or sets deploy queue entry Id.
        /// </summary>
        [DataMember(Name = "deployQueueEntryId")]
        [Description("Gets an deploy queue entry Id.")]
        public System.Guid DeployQueueEntryId { get; set; }
    }

    /// <summary>
    /// Data required when forcing an export with deploy.
    /// </summary>
    [DataContract(Name = "forceExport", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("Data required when forcing an export with deploy.")]
    public class ForceExportWithDeployRequest
    {
        /// <summary>
        /// Gets or sets the force export request.
        /// </summary>
        [DataMember(Name = "forceExportRequest")]
        [Description("Gets or sets the force export request required to perform the export.")]
        public ForceExportRequest ForceExportRequest { get; set; }

        /// <summary>
        /// Gets or sets the deploy virtual machine request.
        /// </summary>
        [DataMember(Name = "deployCloudVirtualMachineJobRequest")]
        [Description("Gets or sets the deploy virtual machine request required to perform the deploy.")]
        public DeployCloudVirtualMachineJobRequest DeployCloudVirtualMachineJobRequest { get; set; }
    }
}
