namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// The status that a service reports to the service control manager.
    /// </summary>
    public struct ServiceStatus
    {
    }
}
