using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using Replay.Core.Contracts.Cloud.Deployment;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Info about an entry in the deploy queue.
    /// </summary>
    [DataContract(Name = "deployQueueEntryInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("Info about an entry in the deploy queue.")]
    public class DeployQueueEntryInfo
    {
        /// <summary>
        /// Gets or sets entry ID.
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets deploy request.
        /// </summary>
        [DataMember(Name = "deployCloudVirtualMachineJobRequest")]
        public DeployCloudVirtualMachineJobRequest DeployCloudVirtualMachineJobRequest { get; set; }
    }

    /// <summary>
    /// Array of info about the entries in the export queue.
    /// </summary>
    [CollectionDataContract(Name = "entries", ItemName = "entry", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("Array of info about the entries in the export queue.")]
    public class DeployQueueEntryInfoCollection : System.Collections.ObjectModel.Collection<DeployQueueEntryInfo>
    {
    }
}
