/*
 * Two event payloads for boot CD work: one holds a single boot CD file path given at construction,
 * the other pairs that path with the current temporary path, both filled through settable
 * properties.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.BootCd
{
    [DataContract(Name = "bootCdEventDetails", Namespace = "http://vendor.example/management/api/2010/05")]
    public class BootCdEventDetailsInfo : EventDetailsInfo
    {
        public BootCdEventDetailsInfo(string filePath)
        {
            this.FilePath = filePath;
        }

        [DataMember(Name = "filePath")]
        public string FilePath
        {
            get;
            set;
        }
    }

    /// <summary>
    /// There is no explicit constructor, so both paths start null until the creator sets them, and
    /// an event can be built with either path missing.
    /// </summary>
    [DataContract(Name = "deleteBootCdTemporaryFilesDetails", Namespace = "http://vendor.example/management/api/2010/05")]
    public class DeleteBootCdTemporaryFilesEventDetailsInfo : EventDetailsInfo
    {
        [DataMember(Name = "bootCdFilePath")]
        public string BootCdFilePath { get; set; }

        [DataMember(Name = "currentTemporaryPath")]
        public string CurrentTemporaryPath { get; set; }
    }
}
