namespace Replay.Core.Contracts.Events.Configuration
{
   using System;
   using System.Collections.ObjectModel;
   using System.Runtime.Serialization;

   /// <summary>
   /// Collection of agent alert notification settings.
   /// </summary>
   [Serializable]
   [CollectionDataContract(Name = "alertNotificationGroups", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class AlertNotificationGroupsCollection : Collection<AlertNotificationGroup>
   {
   }
}
