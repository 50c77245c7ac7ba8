using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.ESXi
{
    /// <summary>
    /// A folder holds both virtual machines and child folders, so summaries form a tree. Both
    /// collections start empty.
    /// </summary>
    [DataContract(Name = "esxFolderSummary", Namespace = MasterProtocol.Namespace)]
    public class EsxFolderSummary : EsxObjectBaseSummary
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="EsxFolderSummary"/>
        /// </summary>
        public EsxFolderSummary()
        {
            VirtualMachines = new EsxVirtualMachineSummaryCollection();
            Folders = new EsxFolderSummaryCollection();
        }

        /// <summary>
        /// Gets or sets array of virtual machines in folder
        /// </summary>
        [DataMember(Name = "virtualMachines")]
        public EsxVirtualMachineSummaryCollection VirtualMachines { get; set; }

        /// <summary>
        /// Gets or sets array of folders in folder
        /// </summary>
        [DataMember(Name = "folders")]
        public EsxFolderSummaryCollection Folders { get; set; }
    }
}
