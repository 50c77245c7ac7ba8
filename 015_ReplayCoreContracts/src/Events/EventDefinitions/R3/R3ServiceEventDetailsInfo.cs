/*
 * Carries a service id, a display name and an optional reason; the name falls back to the id's
 * text whenever no name was given.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.R3
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "rdsServiceEventDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class R3ServiceEventDetailsInfo : EventDetailsInfo
    {
        private string _serverName;

        /// <summary>
        /// With the default empty name, ServerName reports ServiceId.ToString() instead, so
        /// constructing with only an id still yields a usable name.
        /// </summary>
        public R3ServiceEventDetailsInfo(Guid serverId, string serverName="")
        {
            ServiceId = serverId;
            _serverName = serverName;
        }

        [DataMember(Name = "serverId")]
        public Guid ServiceId { get; set; }

        [DataMember(Name = "serverName")]
        public string ServerName
        {
            get
            {
                // Null and empty both trigger the fallback, so assigning either one restores the
                // id text; ServiceId is read at call time, so later changes to it show up.
                if (string.IsNullOrEmpty(_serverName))
                {
                    return ServiceId.ToString();
                }

                return _serverName;
            }
            set { _serverName = value; }
        }

        /// <summary>
        /// EmitDefaultValue false leaves Reason out of the serialized output while it is null.
        /// </summary>
        [DataMember(Name = "reason", EmitDefaultValue = false)]
        public string Reason { get; set; }
    }
}
