/*
 * Integer element from IBcdObject.GetInteger; its value is ulong though SetInteger accepts int.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public interface IBcdIntegerElement : IBcdElement
    {
        ulong IntegerValue { get; }
    }
}
