/*
 * Storage controller bus kinds numbered 1 to 4, with None as zero.
 */
namespace Replay.Common.Contracts.Virtualization
{
    public enum VirtualMachineStorageController
    {
        None = 0,
        Ide = 1,
        Scsi = 2,
        Sata = 3,
        Sas = 4,
    }
}
