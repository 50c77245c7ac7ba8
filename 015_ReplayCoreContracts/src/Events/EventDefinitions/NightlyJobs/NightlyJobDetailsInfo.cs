/*
 * Holds a nightly job's name and message as serialized event details, assigned once here through
 * private setters.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.NightlyJobs
{
    using System.Runtime.Serialization;

    [DataContract(Name = "nightlyJobDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class NightlyJobDetailsInfo : EventDetailsInfo
    {
        [DataMember(Name = "nightlyJobName")] 
        public string NightlyJobName { get; private set; }

        [DataMember(Name = "nightlyJobMessage")]
        public string NightlyJobMessage { get; private set; }

        /// <summary>
        /// Stores both arguments exactly as passed, with no null or empty check.
        /// </summary>
        public NightlyJobDetailsInfo(string nightlyJobName, string nightlyJobMessage)
        {
            NightlyJobName = nightlyJobName;
            NightlyJobMessage = nightlyJobMessage;
        }
    }
}
