/*
 * String element returned by IBcdObject.GetString, exposing its text value.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public interface IBcdStringElement : IBcdElement
    {
        string StringValue { get; }
    }
}
