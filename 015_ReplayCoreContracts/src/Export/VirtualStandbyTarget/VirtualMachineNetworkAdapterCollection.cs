namespace Replay.Core.Contracts.Export.VirtualStandbyTarget
{
   using System;
   using System.Collections.ObjectModel;
   using System.Runtime.Serialization;

   /// <summary>
   /// A collection of VirtualMachineNetworkAdapter
   /// </summary>
   [Serializable]
   [CollectionDataContract(Name = "virtualMachineNetworkAdapterCollection", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public sealed class VirtualMachineNetworkAdapterCollection : Collection<VirtualMachineNetworkAdapter>
   {
   }
}
