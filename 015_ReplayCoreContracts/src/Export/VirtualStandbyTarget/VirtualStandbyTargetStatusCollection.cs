namespace Replay.Core.Contracts.Export.VirtualStandbyTarget
{
   using System;
   using System.Collections.ObjectModel;
   using System.Runtime.Serialization;

   /// <summary>
   /// Represents a collection of VirtualStandbyTargetStatus
   /// </summary>
   [Serializable]
   [CollectionDataContract(Name = "virtualStandbyTargetStatusCollection", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public sealed class VirtualStandbyTargetStatusCollection : Collection<VirtualStandbyTargetStatus>
   {
   }
}
