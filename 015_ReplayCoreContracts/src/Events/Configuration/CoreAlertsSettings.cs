namespace Replay.Core.Contracts.Events.Configuration
{
   using System;
   using System.Runtime.Serialization;
   using Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Email;

   /// <summary>
   /// Represents the core settings related to the alerting.
   /// </summary>
   [Serializable]
   [DataContract(Name = "coreAlertsSettings", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class CoreAlertsSettings
   {
      public CoreAlertsSettings()
      {
         // All three sub-settings start non-null when this object is built in code. The policy
         // starts with only the default group.
         this.CoreAlertingPolicy = new AlertingPolicy();
         this.EmailSettings = new EmailSettings();
         this.AlertsRepetitionReductionSettings = new EventRepetitionReductionSettings();
      }

      /// <summary>
      /// Represents the email settings
      /// </summary>
      [DataMember(Name = "emailSettings")]
      public EmailSettings EmailSettings
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the alert repetition reduction settings.
      /// </summary>
      [DataMember(Name = "alertsRepetitionReductionSettings")]
      public EventRepetitionReductionSettings AlertsRepetitionReductionSettings
      {
         get;
         set;
      }

      /// <summary>
      /// Represents the core alerting policy.
      /// </summary>
      /// <remarks>
      /// The core alerting policy incapsulates the default notification group and specific agents-presets notification groups.
      /// </remarks>
      [DataMember(Name = "coreAlertingPolicy")]
      public AlertingPolicy CoreAlertingPolicy
      {
         get;
         set;
      }
   }
}
