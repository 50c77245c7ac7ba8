/*
 * Logical volume manager format versions; None is the zero value.
 */
namespace Replay.Common.Contracts.Lvm
{
    public enum LvmFormat
    {
        None = 0,
        Lvm1 = 1,
        Lvm2 = 2,
    }
}
