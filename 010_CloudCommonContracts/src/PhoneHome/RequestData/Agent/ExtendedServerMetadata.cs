/*
 * Data contract pairing a server's System.Version with an integer DatabaseNumber, both serialized
 * members.
 */
namespace Cloud.Common.Contracts.PhoneHome.RequestData.Agent
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class ExtendedServerMetadata
    {
        [DataMember]
        public Version Version { get; set; }

        [DataMember]
        public int DatabaseNumber { get; set; }
    }
}
