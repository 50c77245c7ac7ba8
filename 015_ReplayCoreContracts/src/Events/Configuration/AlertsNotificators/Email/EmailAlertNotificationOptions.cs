/*
 * Email notification options holding To, CC and BCC recipient lists, each an order-insensitive
 * address collection, with the method disabled by default.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Email
{
    [Serializable]
    [DataContract(Name = "emailAlertNotificationOptions", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EmailAlertNotificationOptions : AlertNotificationMethodOptionsBase
    {
        public EmailAlertNotificationOptions()
        {
            Enabled = false;
            // Lists start empty rather than null; the data contract serializer does not run
            // constructors, so deserialized instances hold whatever the data supplies.
            To = new EmailAddressesCollection();
            CC = new EmailAddressesCollection();
            BCC = new EmailAddressesCollection();
        }

        [DataMember(Name = "toAddresses")]
        public EmailAddressesCollection To { get; set; }

        [DataMember(Name = "ccAddresses")]
        public EmailAddressesCollection CC { get; set; }

        [DataMember(Name = "bccAddresses")]
        public EmailAddressesCollection BCC { get; set; }
    }
}
