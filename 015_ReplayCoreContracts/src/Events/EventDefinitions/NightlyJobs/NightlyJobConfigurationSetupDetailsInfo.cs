/*
 * Carries a nightly job's name and configuration target as event details, serialized under the
 * lowercase names given on each data member.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.NightlyJobs
{
    [DataContract(Name = "nightlyJobConfigurationSetupDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class NightlyJobConfigurationSetupDetailsInfo : EventDetailsInfo
    {
        [DataMember(Name = "nightlyJobName")]
        public string NightlyJobName { get; private set; }

        [DataMember(Name = "nightlyJobConfigurationTarget")]
        public string NightlyJobConfigurationTarget { get; private set; }

        /// <summary>
        /// Both values are stored as given, with no null or empty check; because the setters are
        /// private, only code inside this class, such as this constructor, can assign them.
        /// </summary>
        public NightlyJobConfigurationSetupDetailsInfo(string nightlyJobName, string nightlyJobConfigurationTarget)
        {
            NightlyJobName = nightlyJobName;
            NightlyJobConfigurationTarget = nightlyJobConfigurationTarget;
        }
    }
}
