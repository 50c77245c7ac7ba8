namespace Replay.Core.Contracts.Export.VirtualStandbyTarget
{
   using System;
   using System.ComponentModel;
   using System.Runtime.Serialization;

   /// <summary>
   /// Represents a virtual network adapter of a virtual machine
   /// </summary>
   [Serializable]
   [DataContract(Name = "virtualMachineNetworkAdapter", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   [Description("Represents a virtual network adapter of a virtual machine")]
   public sealed class VirtualMachineNetworkAdapter
   {
      /// <summary>
      /// Gets or sets the virtual network adaptor name
      /// </summary>
      [DataMember(Name = "name")]
      [Description("Virtual network adaptor name")]
      public string Name
      {
         // This is the adapter's own name. The switch it is assigned to is held separately in
         // Switch.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the switch to which current adaptor is assigned
      /// </summary>
      [DataMember(Name = "switch")]
      [Description("Switch to which current adaptor is assigned")]
      public VirtualMachineSwitch Switch
      {
         // A null value means the serialized adapter carries no switch. This class does not check
         // it.
         get;
         set;
      }
   }
}
