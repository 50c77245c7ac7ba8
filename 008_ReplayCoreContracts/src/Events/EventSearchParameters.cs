/*
 * Data contract for an event search: core and agent ids, event levels, a time window, a free-text
 * request and an alert flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.Events
{
	[DataContract(Name = "eventSearchParameters")]
	public class EventSearchParameters
	{
		[DataMember(Name = "coreIds")]
		public GuidCollection CoreIds { get; set; }

		[DataMember(Name = "agentIds")]
		public GuidCollection AgentIds { get; set; }

		[DataMember(Name = "eventLevels")]
		public IEnumerable<EventLevel> EventLevels { get; set; }
        
        [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }
        
        [DataMember(Name = "endTime")]
        public DateTime EndTime { get; set; }

        [DataMember(Name = "userSearchRequest")]
        public string UserSearchRequest { get; set; }

        [DataMember(Name = "isAlert")]
        public bool IsAlert { get; set; }

        /// <summary>
        /// Constructing the object directly gives an empty EventLevels list; the data contract
        /// serializer skips constructors, so after deserialization the list holds only what the
        /// payload supplied.
        /// </summary>
        public EventSearchParameters()
        {
			EventLevels = new List<EventLevel>();
        }
	}
}
