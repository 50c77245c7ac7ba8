namespace Replay.Core.Contracts.Events.Configuration
{
   using System;
   using System.Runtime.Serialization;

   using Replay.Core.Contracts.Resources;


   /// <summary>
   /// Represents the alerts notification policy.
   /// </summary>
   /// <remarks>
   /// The alert notifying policy incapsulates the default notification group and specific agents-presets notification groups.
   /// </remarks>
   [Serializable]
   [DataContract(Name = "alertingPolicy", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class AlertingPolicy
   {
      public AlertingPolicy()
      {
         this.AdditionalNotificationGroups = new AlertNotificationGroupsCollection();
         // Name is assigned before Description in this initializer. Once Name is "(Default)", the
         // group locks, so the Description assignment is ignored and the getter returns the same
         // localized text anyway.
         this.DefaultNotificationGroup = new AlertNotificationGroup
                    {
                       Name = "(Default)",
                       Description = CoreContractsLocalization.ThisIsDefaultNotificationGroup
                    };
      }

      /// <summary>
      /// Gets or sets the default notification group.
      /// </summary>
      /// <remarks>
      /// The default notification group contains rules used to notify the events not mentioned in the <see cref="AdditionalNotificationGroups"/>.
      /// This notification group has special name, description, and behavior. Its properties can not be changed.
      /// </remarks>
      [DataMember(Name = "defaultNotificationGroup")]
      public AlertNotificationGroup DefaultNotificationGroup
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the additional notification groups.
      /// </summary>
      /// <remarks>
      /// This collection of notification groups are handled with higher priority when notifying about an event.
      /// </remarks>
      [DataMember(Name = "additionalNotificationGroups")]
      public AlertNotificationGroupsCollection AdditionalNotificationGroups
      {
         get;
         set;
      }
   }
}
