/*
 * Declares how to connect to and disconnect from a network share, and how to map or unmap it to a
 * local name using credentials.
 */
namespace Replay.Common.Implementation.NetworkAccess
{
    public interface INetworkDriveHelper
    {
        void AddNetworkConnection(string shareName, string userName, string password);
        void RemoveNetworkConnection(string shareName);
        void MapDrive(string shareName, string localName, string userName, string password);
        void UnmapDrive(string localName, bool isForced);
    }
}
