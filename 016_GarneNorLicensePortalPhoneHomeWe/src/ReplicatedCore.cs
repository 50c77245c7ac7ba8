/*
 * Identifies a core by name and Guid together with its last status text, serialized as three data
 * members.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReplicatedCore
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Guid Guid { get; set; }

        [DataMember]
        public string LastStatus { get; set; }
    }
}
