/*
 * Shape shared by VFS entries: a component type and a path.
 */
namespace Cloud.DRaaS.Common.Contracts.VFS
{
    public interface IVfsComponent
    {
        FileSystemComponentType Type { get; }
        string Path { get; }
    }
}
