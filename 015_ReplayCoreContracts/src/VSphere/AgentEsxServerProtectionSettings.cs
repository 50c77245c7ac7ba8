using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.Protection;
using Replay.Core.Contracts.Transfer;
using Replay.Core.Contracts.Transfer.TransferSchedule;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents ESX server protection settings
    /// </summary>
    [Serializable]
    [DataContract(Name = "agentEsxServerProtectionSettings", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class AgentEsxServerProtectionSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentEsxServerProtectionSettings"/> class.
        /// </summary>
        public AgentEsxServerProtectionSettings()
        {
            // Starts empty, so the add-ignored method below returns false until objects are added.
            AutoProtectedObjects = new EsxAutoProtectedObjectsCollection();
            // The default limit of concurrent streams per stream host is 5. The type is uint, so
            // negative values cannot be stored.
            MaxConcurrentStreams = 5;
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether target host is administrated by vCenter.
        /// </summary>
        [DataMember(Name = "isVirtualCenter")]
        public bool IsVirtualCenter { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating what transport to be preferred when working with protected VM.
        /// </summary>
        [DataMember(Name = "preferredTransport")]
        public string PreferredTransport { get; set; }

        /// <summary>
        /// Gets or sets the limit of concurrent streams per stream host.
        /// </summary>
        [DataMember(Name = "maxConcurrentStreams")]
        public uint MaxConcurrentStreams { get; set; }
        
        /// <summary>
        /// Gets or sets the management server address.
        /// </summary>
        [DataMember(Name = "managementServerAddress")]
        public string ManagementServerAddress { get; set; }

        /// <summary>
        /// Gets or sets collection of object, that are auto protected and will be individually protected.
        /// </summary>
        [DataMember(Name = "autoProtectedObjects")]
        public EsxAutoProtectedObjectsCollection AutoProtectedObjects { get; set; }
        
        /// <summary>
        /// Gets or sets transfer schedule configuration related to auto protected objects.
        /// </summary>
        [DataMember(Name = "autoProtectedTransferScheduleConfiguration")]
        public TransferScheduleConfiguration AutoProtectedTransferScheduleConfiguration { get; set; }

        /// <summary>
        /// Gets or sets transfer pause configuration related to auto protected objects.
        /// </summary>
        [DataMember(Name = "autoProtectedPauseConfiguration")]
        public ProtectionPauseConfiguration AutoProtectedPauseConfiguration { get; set; }
        
        /// <summary>
        /// Gets or sets protection rules to include and exclude volumes from transfer and capture
        /// </summary>
        [DataMember(Name = "protectionRules")]
        public EsxProtectionRules ProtectionRules { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what transport to be preferred when working with protected VM during metadata calculation.
        /// </summary>
        [DataMember(Name = "preferredTransportForMetadata")]
        public string PreferredTransportForMetadata { get; set; }

        /// <summary>
        /// Excludes one virtual machine from every auto-protected object, not just the object that
        /// contains it. Returns false and changes nothing when the id is null or empty, or when
        /// there are no auto-protected objects. Otherwise returns true.
        /// </summary>
        public bool TryAddIgnoredVirtualMachine(string virtualMachineId)
        {
            // This guard also keeps an empty id out of the ignore lists.
            if (AutoProtectedObjects == null || AutoProtectedObjects.Count == 0 || string.IsNullOrEmpty(virtualMachineId))
            {
                return false;
            }

            foreach (EsxAutoProtectedObject autoProtectedObject in AutoProtectedObjects)
            {
                // Deserialized objects can arrive with no ignore list, so one is created before
                // the add.
                if (autoProtectedObject.IgnoredVirtualMachines == null)
                {
                    autoProtectedObject.IgnoredVirtualMachines = new StringCollection();
                }

                // Nothing checks for duplicates. Calling this twice with the same id stores the id
                // twice in each list.
                autoProtectedObject.IgnoredVirtualMachines.Add(virtualMachineId);
            }
            return true;
        }
    }
}
