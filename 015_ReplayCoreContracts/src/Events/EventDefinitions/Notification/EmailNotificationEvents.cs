using System.Runtime.Serialization;
using System.Security.Permissions;

using Replay.Core.Contracts.Events.Notificators;

namespace Replay.Core.Contracts.Events.EventDefinitions.Notification
{
    #region Event details

    /// <summary>
    /// Contains details of email notification event
    /// </summary>
    [DataContract(Name = "emailNotificationDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class EmailNotificationDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// List of recipients which email notification couldn't be sent to
        /// </summary>
        [DataMember(Name = "failedRecipients")]
        public string FailedRecipients { get; set; }
    }

    #endregion

    #region Events

    /// <summary>
    /// Event is reported when connection error occurred while sending email notification
    /// </summary>
    [Event(EventLevel.Error, EventScope.Machine, EnabledByDefault = true)]
    [SilentForNotificator(typeof(IEmailNotificator))]
    public class EmailNotificationFailedDueToSystemIssuesEvent : EventBase<EmailNotificationDetailsInfo>
    {
        /// <summary>
        /// Silent for the e-mail notificator, so an e-mail failure does not try to send another
        /// e-mail about itself.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.EmailNotificationFailedDueToSystemIssuesEvent; }
        }
    }

    /// <summary>
    /// Event is reported when some recipients couldn't receive email notification for different reasons
    /// </summary>
    [Event(EventLevel.Error, EventScope.Machine, EnabledByDefault = true)]
    [SilentForNotificator(typeof(IEmailNotificator))]
    public class EmailNotificationForSomeRecipientsFailedEvent : EventBase<EmailNotificationDetailsInfo>
    {
        /// <summary>
        /// FailedRecipients is a single string, not a list. The format that joins the recipients is
        /// left to the code that raises the event.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.EmailNotificationForSomeRecipientsFailedEvent; }
        }
    }

    /// <summary>
    /// Event is reported when the core is configured to send notifications about platform events to a new email address.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Machine, EnabledByDefault = true)]
    [DataContract(Name = "emailNotificationConfigurationUpdated", Namespace = "http://vendor.example/management/api/2010/05")]
    public class NotificationConfigurationUpdatedEvent : EventBase<EventDetailsInfo>
    {
        /// <summary>
        /// Also carries a DataContract attribute, unlike the other events, and uses the base
        /// EventDetailsInfo with no extra fields.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.NotificationConfigurationUpdatedEvent; }
        }
    }

    #endregion
}
