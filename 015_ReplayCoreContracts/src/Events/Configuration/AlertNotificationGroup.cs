/*
 * Holds one alert notification group: its name, description, enabled events and one options object
 * for each notifier channel. Ordinal equality of the name with DefaultName marks the default
 * group, and that changes behaviour. Once the name is "(Default)", later writes to Name and
 * Description are ignored. For that group, Description and DisplayName return localized text
 * instead of the stored values.
 */
namespace Replay.Core.Contracts.Events.Configuration
{
   using System;
   using System.Runtime.Serialization;

   using Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Alert;
   using Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Email;
   using Replay.Core.Contracts.Events.Configuration.AlertsNotificators.ServiceJobs;
   using Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Snmp;
   using Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Syslog;
   using Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Toast;
   using Replay.Core.Contracts.Events.Configuration.AlertsNotificators.WindowsEventLog;
   using Replay.Core.Contracts.Resources;

   /// <summary>
   /// Represents alert notification settings.
   /// </summary>
   [Serializable]
   [DataContract(Name = "alertNotificationGroup", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class AlertNotificationGroup
   {
      /// <summary>
      /// Every notifier options object and EnabledEvents start non-null, and the name starts empty,
      /// so a new group is not the default group until Name is set to DefaultName.
      /// </summary>
      public AlertNotificationGroup()
      {
         this.EnabledEvents = new EnabledEventsCollection();
         this._name = String.Empty;
         this._description = String.Empty;

         this.EmailNotificationSettings = new EmailAlertNotificationOptions();
         this.WindowsEventLogNotificationSettings = new WindowsEventLogAlertNotificationOptions();
         this.ToastNotificationSettings = new ToastAlertNotificationOptions();
         this.AlertNotificationSettings = new AlertNotificationOptions();
         this.SyslogNotificationSettings = new SyslogAlertNotificationOptions();
         this.ServiceJobsNotificationSettings = new ServiceJobsNotificationOptions();
         this.SnmpNotificationSettings = new SnmpAlertNotificationOptions();
      }

      /// <summary>
      /// The default name of the alert group which exists for all the agents.
      /// </summary>
      public const string DefaultName = "(Default)";

      /// <summary>
      /// Backing field for Description; while the group is the default, its stored value is never
      /// returned.
      /// </summary>
      private string _description;

      /// <summary>
      /// The only state IsDefault reads, so it decides whether Name and Description accept writes.
      /// </summary>
      private string _name;

      /// <summary>
      /// Gets or sets the name.
      /// </summary>
      /// <remarks>
      /// Assigning the value has no effect for the default alert group.
      /// </remarks>
      [DataMember(Name = "name")]
      public string Name
      {
         get
         {
            return this._name;
         }

         set
         {
            // The check uses the current name, so the first assignment of "(Default)" succeeds and
            // every later assignment, including a rename back, is dropped.
            if (!IsDefault)
              this._name = value;
         }
      }

      public string DisplayName
      {
         get
         {
            // Example: a group named "Servers" shows "Servers", while a group named "(Default)"
            // shows the localized default group name rather than the literal text.
            if (!this.IsDefault)
               return this._name;
            else
               return CoreContractsLocalization.DefaultAlertNotificationGroupName;
         }
      }

      /// <summary>
      /// Gets or sets the description.
      /// </summary>
      /// <remarks>
      /// Assigning the value has no effect for the default alert group.
      /// </remarks>
      [DataMember(Name = "description")]
      public string Description
      {
         get
         {
            // For the default group the localized text is returned whatever was stored before the
            // name became "(Default)".
            if (!IsDefault)
               return this._description;
            else
               return CoreContractsLocalization.ThisIsDefaultNotificationGroup;
         }

         set
         {
            // Follows the same rule as Name, so on the default group a write here never changes
            // what the getter returns.
            if (!IsDefault)
               this._description = value;
         }
      }


      /// <summary>
      /// Gets or sets the collection of enabled events, which should be processed with the settings included in this object.
      /// </summary>
      [DataMember(Name = "enabledEvents")]
      public EnabledEventsCollection EnabledEvents
      {
         get;
         set;
      }


      /// <summary>
      /// Gets or sets the known notifiers.
      /// </summary>
      [DataMember(Name = "emailNotificationSettings", EmitDefaultValue = false)]
      public EmailAlertNotificationOptions EmailNotificationSettings
      { get; set; }

      /// <summary>
      /// With EmitDefaultValue set to false, a null options object is left out of the serialized
      /// group rather than written as null; the same holds for each notifier member below.
      /// </summary>
      [DataMember(Name = "windowsEventLogNotificationSettings", EmitDefaultValue = false)]
      public WindowsEventLogAlertNotificationOptions WindowsEventLogNotificationSettings
      { get; set; }

      [DataMember(Name = "toastNotificationSettings", EmitDefaultValue = false)]
      public ToastAlertNotificationOptions ToastNotificationSettings
      { get; set; }

      [DataMember(Name = "alertNotificationSettings", EmitDefaultValue = false)]
      public AlertNotificationOptions AlertNotificationSettings
      { get; set; }

      [DataMember(Name = "syslogNotificationSettings", EmitDefaultValue = false)]
      public SyslogAlertNotificationOptions SyslogNotificationSettings
      { get; set; }

      [DataMember(Name = "serviceJobsNotificationSettings", EmitDefaultValue = false)]
      public ServiceJobsNotificationOptions ServiceJobsNotificationSettings
      { get; set; }

      [DataMember(Name = "snmpNotificationSettings", EmitDefaultValue = false)]
      public SnmpAlertNotificationOptions SnmpNotificationSettings
      { get; set; }


      private bool IsDefault
      {
         get
         {
            // The comparison is ordinal and case-sensitive: "(default)" or a null name does not
            // count as the default group.
            return String.Equals(_name, DefaultName, StringComparison.Ordinal);
         }
      }
   }
}
