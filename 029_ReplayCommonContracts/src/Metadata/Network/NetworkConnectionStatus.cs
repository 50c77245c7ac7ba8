/*
 * Network adapter connection states; Unknown is -1, so zero is Disconnected, and 0 to 12 run
 * without gaps.
 */
namespace Replay.Common.Contracts.Metadata.Network
{
    public enum NetworkConnectionStatus
    {
        Unknown = -1,
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Disconnecting = 3,
        NoHardware = 4,
        DisabledHardware = 5,
        MalfunctionHardware = 6,
        MediaDisconnected = 7,
        Authenticating = 8,
        AuthenticationSuccess = 9,
        AuthenticationFailure = 10,
        InvalidAddress = 11,
        CredentialsRequired = 12,
    }
}
