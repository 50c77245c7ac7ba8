/*
 * Virtual machine generation, with Unknown as the zero default.
 */
namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    public enum HyperVVirtualMachineGenerationType
    {
        Unknown = 0,
        Generation1 = 1,
        Generation2 = 2
    }
}
