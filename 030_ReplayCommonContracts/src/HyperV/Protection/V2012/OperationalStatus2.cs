/*
 * Secondary status codes stored as ushort: Absent is 0, the others start at 32768, and 32775 has
 * no member.
 */
namespace Replay.Common.Contracts.HyperV.Protection.V2012
{
    public enum OperationalStatus2 : ushort
    {
        Absent = 0,
        CreatingSnapshot = 32768,
        ApplyingSnapshot = 32769,
        DeletingSnapshot = 32770,
        WaitingToStart = 32771,
        MergingDisks = 32772,
        ExportingVirtualMachine = 32773,
        MigratingVirtualMachine = 32774,
        BackingUp = 32776
    }
}
