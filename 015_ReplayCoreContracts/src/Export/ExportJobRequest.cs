namespace Replay.Core.Contracts.Export
{
   using System;
   using System.ComponentModel;
   using System.ComponentModel.DataAnnotations;
   using System.Runtime.Serialization;

   using global::Cloud.Common.Contracts.Storage;
   using Replay.Common.Contracts;
   using Replay.Common.Contracts.Storage;
   using Replay.Common.Contracts.Virtualization;
   using Replay.Common.Contracts.Metadata.System;
   using Replay.Core.Contracts.BackgroundJobs;
   using Replay.Core.Contracts.RecoveryPoints;
   using Replay.Core.Contracts.Resources;

   /// <summary>
   /// Data required when scheduling or forcing an export.
   /// </summary>
   [Serializable]
   [DataContract(Name = "exportRequest", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   [Description("Data required when scheduling or forcing an export.")]
   public class ExportJobRequest : BackgroundJobRequest
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ExportJobRequest"/> class.
      /// </summary>
      public ExportJobRequest() : base()
      {
         // The collection setters are private, so callers fill these collections and cannot
         // replace them. DataContractSerializer does not run this constructor, so a payload that
         // omits a member leaves that collection null.
         this.VolumeImageIds = new VolumeImageIdsCollection();
         this.CloudVolumeImageIds = new CloudVolumeImageIdsCollection();
         // The default is Default, so IsAdHocExport stays false until a caller sets Priority to
         // Immediate.
         this.Priority = ExportJobPriority.Default;
      }

      /// <summary>
      /// Gets or sets the memory size for the exported VM.
      /// Set to 0 to use the memory size of the source machine.
      /// </summary>
      [DataMember(Name = "ramInMegabytes")]
      [Description("Gets or sets the memory size for the exported VM. Set to 0 to use the memory size of the source machine.")]
      public uint RamInMegabytes
      {
         // 0 means use the source machine's memory size. The type is unsigned, so a negative size
         // cannot be sent.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the CPU count for the exported VM.
      /// Set to 0 to use the cpu count of the source machine.
      /// </summary>
      [DataMember(Name = "cpuCount")]
      [Description("Gets or sets the CPU count for the exported VM. Set to 0 to use the cpu count of the source machine.")]
      public ushort CpuCount
      {
         // 0 means use the source machine's CPU count.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the cores per CPU count for the exported VM.
      /// Set to 0 to use the cores per CPU count of the source machine.
      /// </summary>
      [DataMember(Name = "coresPerCpu")]
      [Description("Gets or sets the cores per CPU count for the exported VM. Set to 0 to use the cores per CPU count of the source machine.")]
      public ushort CoresPerCpu
     {
         // 0 means use the source machine's cores-per-CPU count. This is independent of CpuCount,
         // so for example 2 CPUs with 4 cores each gives 8 cores.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the target location for this export.
      /// This is an abstract base class.
      /// </summary>
      [DataMember(Name = "location")]
      [Description("Gets or sets the target location for this export.  This is an abstract base class.")]
      [Display(Name = "LocationKeyName", ResourceType = typeof(CoreContractsLocalization))]
      public VirtualMachineLocation Location
      {
         // The declared type is abstract, so a concrete derived location must be assigned. Null is
         // not rejected here.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the volume images to include in the VM export.
      /// </summary>
      [DataMember(Name = "volumeImages")]
      [Description("Gets or sets the volume images to include in the VM export.")]
      public VolumeImageIdsCollection VolumeImageIds
      {
         get;
         private set;
      }

      /// <summary>
      /// Gets or sets the priority for export request
      /// </summary>
      [DataMember(Name = "priority")]
      [Description("Gets or sets the priority for export request")]
      public ExportJobPriority Priority
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets whether the request was triggered by cloud or by agent.
      /// </summary>
      [DataMember(Name = "isTriggeredFromCloud")]
      public bool IsTriggeredFromCloud
      {
         // Only this flag distinguishes a cloud-triggered request from an agent-triggered one.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the volume images to include in the VM export.
      /// </summary>
      [DataMember(Name = "cloudVolumeImageIds")]
      public CloudVolumeImageIdsCollection CloudVolumeImageIds
      {
         // This is filled alongside VolumeImageIds. Which of the two a consumer reads is not
         // decided in this class.
         get;
         private set;
      }

      /// <summary>
      /// Gets true if this request is ad-hoc export.
      /// </summary>
      [Description("Gets true if this request is ad-hoc export")]
      public bool IsAdHocExport
      {
         get
         {
            // This value is derived only from Priority and has no DataMember, so it is never sent
            // on its own. Changing Priority changes it.
            return this.Priority == ExportJobPriority.Immediate;
         }
      }


      /// <summary>
      /// Gets or sets the OS version for the exported VM if it was not recognized
      /// during protection. OS may be unknown for agentless protection.
      /// </summary>
      [Description("Gets or sets the OS version for the exported VM if it was not recognized during protection. OS may be unknown for agentless protection.")]
      public OperatingSystemFamily OSVersion
      {
         // There is no DataMember, so this value is not carried over the WCF contract and is lost
         // when the request is serialized.
         get;
         set;
      }
   }
}
