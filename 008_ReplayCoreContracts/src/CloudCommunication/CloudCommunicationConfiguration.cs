/*
 * Settings for communication with a cloud service. They hold an on/off switch, a plugin flag and
 * four send timeouts: background jobs, events, metadata and phone-home. The constructor applies
 * defaults from private constants: disabled, plugin flag false, 10 for the first three timeouts
 * and 60 for phone-home.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.CloudCommunication
{
    [Serializable]
    [DataContract(Name = "CloudCommunicationConfiguration", Namespace = GlobalConstants.Namespace)]
    public class CloudCommunicationConfiguration
    {
        private const bool DefaultIsCloudCommunicationEnabled = false;
        private const int DefaultBackgroundJobsSendTimeout = 10;
        private const int DefaultEventsSendTimeout = 10;
        private const int DefaultMetadataSendTimeout = 10;

        private const int DefaultPhoneHomeSendTimeout = 60;

        /// <summary>
        /// The data contract serializer skips this constructor, so a stream missing a timeout
        /// leaves it at 0 rather than the default.
        /// </summary>
        public CloudCommunicationConfiguration()
        {
            IsCloudCommunicationEnabled = DefaultIsCloudCommunicationEnabled;

            HasAnalysedPlugin = false;

            BackgroundJobsSendTimeout = DefaultBackgroundJobsSendTimeout;
            EventsSendTimeout = DefaultEventsSendTimeout;
            MetadataSendTimeout = DefaultMetadataSendTimeout;
            PhoneHomeSendTimeout = DefaultPhoneHomeSendTimeout;
        }

        [DataMember(Name = "isCloudCommunicationEnabled")]
        public bool IsCloudCommunicationEnabled { get; set; }

        [DataMember(Name = "backgroundJobsSendTimeout")]
        public int BackgroundJobsSendTimeout { get; set; }

        [DataMember(Name = "eventsSendTimeout")]
        public int EventsSendTimeout { get; set; }
        
        [DataMember(Name = "metadataSendTimeout")]
        public int MetadataSendTimeout { get; set; }
        
        [DataMember(Name = "phoneHomeSendTimeout")]
        public int PhoneHomeSendTimeout { get; set; }

        [DataMember(Name = "hasAnalysedPlugin")]
        public bool HasAnalysedPlugin { get; set; }
    }
}
