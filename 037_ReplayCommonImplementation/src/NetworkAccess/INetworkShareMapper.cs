/*
 * Declares how to tell network paths apart, map one to a local drive or authenticate to it with
 * credentials, undo a mapping, and test write access.
 */
namespace Replay.Common.Implementation.NetworkAccess
{
    public interface INetworkShareMapper
    {
        bool IsNetworkPath(string path);

        string MapNetworkPathToLocalDrive(
            string networkPath,
            string userName,
            string password);

        void AuthenticateNetworkPath(
            string networkPath,
            string userName,
            string password);

        bool UnmapNetworkPath(string localPath);

        bool HasWritePermissions(string networkPath, string userName, string password);
    }
}
