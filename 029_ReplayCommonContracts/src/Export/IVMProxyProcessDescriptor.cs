/*
 * Gives objects a settable VMProxyProcessDescription.
 */
namespace Replay.Common.Contracts.Export
{
    public interface IVMProxyProcessDescriptor
    {
        VMProxyProcessDescription ProxyProcessDescription { get; set; }
    }
}
