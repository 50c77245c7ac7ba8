
/*
 * Holds fixed string keys naming custom metadata entries, such as volume headers, physical disks,
 * shadow copy files and Oracle RMAN backup headers.
 */
namespace Replay.Core.Contracts.Repositories.FileAbstraction
{
    public static class CustomMetadataConstants
    {
        public const string VolumeHeaderMetadataName = "header";
        public const string VolumePhysicalDisksMetadataName = "disks";
        public const string ShadowCopyFilesName = "shadowCopyFiles";
        public const string OracleRmanBackupHeaderMetadataName = "oracleRmanBackupHeader";
    }
}
