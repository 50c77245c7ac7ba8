namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// The window and standard handles of a process to be created.
    /// </summary>
    public struct StartupInfo
    {
    }
}
