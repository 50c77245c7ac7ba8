namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// The version of the operating system.
    /// </summary>
    public struct OSVersionInfoNative
    {
    }
}
