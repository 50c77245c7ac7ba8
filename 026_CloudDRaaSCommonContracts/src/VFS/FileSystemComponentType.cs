/*
 * Tells files from directories; None is the default zero value.
 */
namespace Cloud.DRaaS.Common.Contracts.VFS
{
    public enum FileSystemComponentType
    {
        None,
        File,
        Directory
    }
}
