namespace Replay.Core.Contracts.Sspi
{
    using System;
    using System.Security.Principal;

    /// <summary>Interface for the Sspi serer</summary>
    public interface ISspiServer : IDisposable
    {
        /// <summary>Authenticates the client</summary>
        /// <param name="responseWriter">Delegate for sending message to client</param>
        /// <param name="requestReader">Delegate for reading message from client</param>
        void Authenticate(Action<bool, byte[]> responseWriter, Func<byte[]> requestReader);

        /// <summary>Gets the authenticated user</summary>
        IPrincipal AuthenticatedUser { get; }
    }

    /// <summary>Interface for the Sspi factory</summary>
    public interface ISspiFactory
    {
        /// <summary>Creates the Sspi server</summary>
        /// <returns>The Sspi server</returns>
        ISspiServer CreateServer();
    }
}
