namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// Native CredentialType from /vixdiskapi/include/vixDiskLib.h.
    /// </summary>
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public enum CredentialType : uint
    {
        /// <summary>
        /// The session id credential type.
        /// Allows the proxy to act as the current user logged in, using that sessions credentials.
        /// </summary>
        SessionId = 2,

        // Ticket ID doesn't work, not supported by the server.
        // See KB 2034647: VMware Virtual Disk API Programming Guide 6.5.1
        TicketId = 3,

        Sspi = 4,

        /// <summary>
        /// The UserId credential type.
        /// Allows the proxy to send the connect command using username and password.
        /// </summary>
        UserId = 1,

        /// <summary>
        /// The unknown credential type.
        /// An unknown or unspecified credential.
        /// </summary>
        Unknown = 256,
    }
}
