/*
 * Email settings with a master switch, off by default, plus subject and body templates that
 * default to localized text.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Email
{
    [Serializable]
    [DataContract(Name = "emailSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EmailSettings
    {
        public EmailSettings()
        {
            EnableEmailNotifications = false;
            // Subject and body defaults are read from the localization resources when the object
            // is built in code.
            SubjectTemplate = CoreContractsLocalization.EmailSubjectDefaultTemplate;
            BodyTemplate = CoreContractsLocalization.EmailBodyDefaultTemplate;
        }

        [DataMember(Name = "enableEmailNotifications")]
        public bool EnableEmailNotifications { get; set; }

        [DataMember(Name = "subjectTemplate")]
        public string SubjectTemplate { get; set; }

        [DataMember(Name = "bodyTemplate")]
        public string BodyTemplate { get; set; }
    }
}
