/*
 * Connection state of an ESX host, implicitly numbered 0 to 3 with Unknown as the default.
 */
namespace Replay.Common.Contracts.Virtualization.VSphereApi
{
    public enum EsxHostSystemConnectionState
    {
        Unknown,
        Connected,  
        Disconnected,
        NotResponding
    }
}
