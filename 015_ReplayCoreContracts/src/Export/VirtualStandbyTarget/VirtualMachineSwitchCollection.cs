namespace Replay.Core.Contracts.Export.VirtualStandbyTarget
{
   using System;
   using System.Collections.ObjectModel;
   using System.Runtime.Serialization;

   /// <summary>
   /// A collection of VirtualMachineSwitch
   /// </summary>
   [Serializable]
   [CollectionDataContract(Name = "virtualMachineSwitchCollection", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public sealed class VirtualMachineSwitchCollection : Collection<VirtualMachineSwitch>
   {
   }
}
