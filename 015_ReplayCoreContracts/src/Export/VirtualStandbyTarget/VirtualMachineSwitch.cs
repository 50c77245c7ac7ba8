namespace Replay.Core.Contracts.Export.VirtualStandbyTarget
{
   using System;
   using System.ComponentModel;
   using System.Runtime.Serialization;

   /// <summary>
   /// Represents a virtual network switch attached to the virtual machine
   /// </summary>
   [Serializable]
   [DataContract(Name = "virtualMachineSwitch", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   [Description("Represents a virtual network switch attached to the virtual machine")]
   public sealed class VirtualMachineSwitch
   {
      /// <summary>
      /// Gets or sets the virtual machine switch name
      /// </summary>
      [DataMember(Name = "name")]
      [Description("Virtual machine switch name")]
      public string Name
      {
         // This is a display name. Use Key to identify the switch.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the virtual machine switch identifier
      /// </summary>
      [DataMember(Name = "key")]
      [Description("Virtual machine switch identifier")]
      public string Key
      {
         // The identifier is kept as a string, so no format is enforced here.
         get;
         set;
      }
   }
}
