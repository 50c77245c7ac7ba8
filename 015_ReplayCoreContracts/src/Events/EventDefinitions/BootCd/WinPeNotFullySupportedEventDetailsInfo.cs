/*
 * Event payload of three independent strings, the boot CD file path, a WinPE version and the
 * latest fully supported version, each left null until set because there is no explicit
 * constructor.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [DataContract(Name = "winPeNotFullySupportedEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class WinPeNotFullySupportedEventDetailsInfo : EventDetailsInfo
    {
        [DataMember(Name = "bootCdFilePath")]
        public string BootCdFilePath { get; set; }

        [DataMember(Name = "winPeVersion")]
        public string WinPeVersion { get; set; }

        [DataMember(Name = "latestFullySupportedVersion")]
        public string LatestFullySupportedVersion { get; set; }
    }
}
