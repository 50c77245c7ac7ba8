/*
 * Data contract for a single mail store holding its database, log and system paths, a
 * distinguished name, a public-folder flag and the volume of each path. A list type is included so
 * several stores can be sent at once.
 */
namespace Replay.Common.Contracts.Rollback
{
    [System.Runtime.Serialization.DataContract(Name = "exchange2010MailStore",
                              Namespace = "http://backup.example/management/api/2010/05")]
    public class Exchange2010MailStore
    {
        [System.Runtime.Serialization.DataMember(Name = "name")]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "exchangeDatabasePath")]
        public string ExchangeDatabasePath { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "logFilePath")]
        public string LogFilePath { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "systemPath")]
        public string SystemPath { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "distinguishedName")]
        public string DistinguishedName { get; set; }

        /// <summary>
        /// Defaults to false, both on new objects and when the element is missing from an incoming
        /// message.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "isPublicFolder")]
        public bool IsPublicFolder { get; set; }

        /// <summary>
        /// The three volume members pair with the three path members above, but each is set
        /// independently and nothing keeps a path and its volume consistent.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "exchangeDatabaseVolume")]
        public Metadata.Storage.VolumeName ExchangeDatabaseVolume { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "logVolume")]
        public Metadata.Storage.VolumeName LogVolume { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "systemVolume")]
        public Metadata.Storage.VolumeName SystemVolume { get; set; }
    }


    /// <summary>
    /// Lists stores under exchange2010MailStoresCollection, one exchange2010MailStore element each,
    /// with plain Collection&lt;T&gt; behaviour.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContract(Name = "exchange2010MailStoresCollection",
                                       ItemName = "exchange2010MailStore",
                                       Namespace = "http://backup.example/management/api/2010/05")]
    public class Exchange2010MailStoresCollection : System.Collections.ObjectModel.Collection<Exchange2010MailStore>
    {
    }
}
