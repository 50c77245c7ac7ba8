/*
 * Settings for reducing repeated events: an on switch, enabled by default, and a repetition
 * window.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration
{
    [Serializable]
    [DataContract(Name = "eventRepetitionReductionSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EventRepetitionReductionSettings
    {
        public EventRepetitionReductionSettings()
        {
            Enable = true;
            // TimeSpan(hours, minutes, seconds): 0, 5, 0 gives a five-minute window.
            RepetitionWindow = new TimeSpan(0, 5, 0);
        }

        [DataMember(Name = "enable")]
        public bool Enable { get; set; }

        [DataMember(Name = "repetitionWindow")]
        public TimeSpan RepetitionWindow { get; set; }
    }
}
