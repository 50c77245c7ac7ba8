namespace Replay.Core.Contracts.Export.VirtualStandbyTarget
{
   using System;
   using System.ComponentModel;
   using System.Runtime.Serialization;

   /// <summary>
   /// Represents a brief status information on current virtual machine and hypervisor state
   /// </summary>
   [Serializable]
   [DataContract(Name = "virtualStandbyTargetStatus", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   [Description("Represents a brief status information on current virtual machine and hypervisor state")]
   public sealed class VirtualStandbyTargetStatus
   {
      /// <summary>
      /// Gets or sets the source protected machine identifier
      /// </summary>
      [DataMember(Name = "virtualStandbyId")]
      [Description("Source protected machine identifier")]
      public Guid AgentId
      {
         // The wire name "virtualStandbyId" differs from the property name. Renaming the
         // DataMember would break existing clients.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the virtual machine powered state
      /// </summary>
      [DataMember(Name = "virtualMachineStatus")]
      [Description("Virtual machine powered state")]
      public VirtualMachineStatus VirtualMachineStatus
      {
         // The virtual machine state and the hypervisor state are reported separately, so one can
         // be known while the other is not.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the hypervisor powered state
      /// </summary>
      [DataMember(Name = "hyperVisorStatus")]
      [Description("Hypervisor powered state")]
      public HypervisorStatus HypervisorStatus
      {
         get;
         set;
      }
   }
}
