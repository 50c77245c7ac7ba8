/*
 * Encryption progress states, from Idle at zero to Done.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    public enum EncryptionStatus
    {
        Idle,
        Pending,
        Done
    }
}
