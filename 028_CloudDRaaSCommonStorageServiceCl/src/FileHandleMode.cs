/*
 * Modes a remote file handle is opened in; sending keys requires Create.
 */
namespace Cloud.DRaaS.Common.StorageService.Client
{
    public enum FileHandleMode
    {
        None,
        Create,
        Read,
        ReadWriteDataFile,
        ReadDataFile
    }
}
