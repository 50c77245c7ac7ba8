namespace Replay.Core.Contracts.Events.Configuration
{
   using System;
   using System.Runtime.Serialization;

   using Replay.Core.Contracts.Resources;
 
   /// <summary>
   /// Represents the agent settings related to the alerting.
   /// </summary>
   [Serializable]
   [DataContract(Name = "agentAlertSettings", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class AgentAlertSettings
   {
      public AgentAlertSettings()
      {
         // Null means this agent has no groups of its own. With EmitDefaultValue false, the member
         // is then left out of the payload.
         this.AgentAlertingPolicy = null;
      }

      /// <summary>
      /// An agent-specific alert notification groups.
      /// </summary>
      /// <remarks>
      /// The default alerting policy and its notification groups are not present in this collection.
      /// </remarks>
      [DataMember(Name = "agentAlertingsPolicy", EmitDefaultValue = false)]
      public AlertNotificationGroupsCollection AgentAlertingPolicy
      {
         get;
         set;
      }
   }
}
