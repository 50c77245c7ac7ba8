/*
 * Hyper-V virtual machine states; Unknown is the zero default.
 */
namespace Replay.Common.Contracts.Metadata
{
    public enum HyperVVirtualMachineState
    {
        Unknown,
        Running,
        Saved,
        PoweredOff,
    }
}
