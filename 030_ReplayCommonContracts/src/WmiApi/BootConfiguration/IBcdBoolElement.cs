/*
 * Boolean BCD element read back by IBcdObject.GetBoolean, adding its value.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public interface IBcdBoolElement : IBcdElement
    {
        bool BooleanValue { get; }
    }
}
