namespace Replay.Agent.Management.Authentication
{
    /// <summary>
    /// Interface for system basic authentication to abstract some OS specific implementation from top level code.
    /// </summary>
    public interface ISystemBasicAuthenticator
    {
        /// <summary>
        /// Returns true only when the user name and password are both accepted by the operating
        /// system.
        /// </summary>
        bool Authenticate(string user, string password);
    }
}
