/*
 * Serializable license expiration settings: an absolute flag together with an optional relative
 * period and an optional fixed date.
 */
using System;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    [DataContract]
    public class ExpirationInfo
    {
        [DataMember]
        public bool IsAbsolute { get; set; }

        [DataMember]
        public TimeSpan? ExpirationPeriod { get; set; }

        [DataMember]
        public DateTime? ExpirationDate { get; set; }
    }
}
