/*
 * Holds the To, CC and Bcc address lists for sending a report by email.
 */
namespace Replay.Core.Contracts.AutoReporting.Destinations
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.CollectionDataContracts;

    [Serializable]
    [DataContract(Name = "EmailDestination", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class EmailDestination
    {
        /// <summary>
        /// Objects built in code start with all three lists empty. DataContractSerializer does not
        /// run this constructor, so a list that is missing from incoming data stays null.
        /// </summary>
        public EmailDestination()
        {
            To = new StringCollection();
            CC = new StringCollection();
            Bcc = new StringCollection();
        }

        [DataMember(Name = "to")]
        public StringCollection To { get; set; }

        [DataMember(Name = "cc")]
        public StringCollection CC { get; set; }

        [DataMember(Name = "bcc")]
        public StringCollection Bcc { get; set; }
    }
}
