/*
 * Data contract holding notification messages in a string-keyed dictionary.
 */
namespace Cloud.Common.Contracts.PhoneHome.ResponseData
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class NotificationData
    {
        /// <summary>
        /// Without DataMember, ID is not serialized.
        /// </summary>
        public int ID { get; set; } 

        [DataMember]
        public Dictionary<string, string> LocalizedMessages { get; set; }
    }
}
