namespace Replay.Core.Contracts.Export.VirtualStandbyTarget
{
   using System;
   using System.ComponentModel;
   using System.Runtime.Serialization;

   using Replay.Common.Contracts.Virtualization;

   /// <summary>
   /// A request used to create a new virtual machine network adapter
   /// </summary>
   [Serializable]
   [DataContract(Name = "virtualMachineNetworkAdapterRequest", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   [Description("A request used to create a new virtual machine network adapter")]
   public sealed class VirtualMachineNetworkAdapterRequest
   {
      /// <summary>
      /// Gets or sets the location of the virtual machine to which the new adapter should be added
      /// </summary>
      [DataMember(Name = "targetVirtualMachineLocation")]
      [Description("Location of the virtual machine to which the new adapter should be added")]
      public VirtualMachineLocation TargetVirtualMachineLocation
      {
         // This location is the same abstract base used by export requests, so a concrete derived
         // location must be supplied.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the virtual machine switch to which the new adapter should be assigned
      /// </summary>
      [DataMember(Name = "targetHostSwitch")]
      [Description("Virtual machine switch to which the new adapter should be assigned")]
      public VirtualMachineSwitch TargetHostSwitch
      {
         // The adapter is created on this switch. Its Key is the identifier, and Name is the
         // display name.
         get;
         set;
      }
   }
}
