namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// The handles and identifiers of a created process.
    /// </summary>
    public struct ProcessInformation
    {
    }
}
