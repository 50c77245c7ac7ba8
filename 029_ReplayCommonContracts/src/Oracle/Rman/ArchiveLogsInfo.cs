/*
 * Captures archive log state for an RMAN backup: the log sequence bounds, a current SCN with a
 * time, and the next SCN with its own time.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.Rman
{
    [DataContract(Name = "archiveLogsInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ArchiveLogsInfo
    {
        public ArchiveLogsInfo()
        {
            // Creates the bounds so that a constructed instance never starts with them null.
            // DataContractSerializer does not run constructors, so a received payload that lacks
            // the element leaves the bounds null.
            ArchiveLogSequenceBounds = new ArchiveLogSequenceBounds();
        }

        [DataMember(Name = "archiveLogSequenceBounds", Order = 1)]
        public ArchiveLogSequenceBounds ArchiveLogSequenceBounds { get; set; }

        [DataMember(Name = "currentScn", Order = 2)]
        public long CurrentScn { get; set; }

        [DataMember(Name = "time", Order = 3)]
        public DateTime Time { get; set; }

        [DataMember(Name = "nextScn", Order = 4)]
        public long NextScn { get; set; }

        [DataMember(Name = "nextScnTime", Order = 5)]
        public DateTime NextScnTime { get; set; }
    }
}
