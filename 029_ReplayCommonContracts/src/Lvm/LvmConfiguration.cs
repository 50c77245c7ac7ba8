/*
 * Data contract for LVM settings: the devices directory, whether metadata backups are kept and
 * where, the format, and the physical-volume metadata area size. It has no constructor defaults,
 * so unset strings are null, MetadataBackup is false and Format holds its enum's zero value.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Lvm
{
    [DataContract(Name = "lvmConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class LvmConfiguration
    {
        [DataMember(Name = "devicesDirectory", Order = 1)]
        public string DevicesDirectory
        {
            get;
            set;
        }

        [DataMember(Name = "metadataBackup", Order = 2)]
        public bool MetadataBackup
        {
            get;
            set;
        }

        [DataMember(Name = "metadataBackupDirectory", Order = 3)]
        public string MetadataBackupDirectory
        {
            get;
            set;
        }

        [DataMember(Name = "format", Order = 4)]
        public LvmFormat Format
        {
            get;
            set;
        }

        [DataMember(Name = "pvMetadataAreaSize", Order = 5)]
        public uint PvMetadataAreaSize
        {
            get;
            set;
        }
    }
}
