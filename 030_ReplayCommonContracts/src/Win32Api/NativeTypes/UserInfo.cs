namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// The account information of a user.
    /// </summary>
    public struct UserInfo
    {
    }
}
