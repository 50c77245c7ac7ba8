namespace Replay.Common.Contracts.Utilities.Impersonation
{
    /// <summary>
    /// Logon types specified to logon to a particular user account.
    /// </summary>
    public enum LogonType
    {
        /// <summary>
        /// A logon initiated by a user, intended for interactive sessions.
        /// </summary>
        Interactive = 2,

        /// <summary>
        /// A logon initiated by a user attempting to establish a network connection.
        /// </summary>
        Network = 3,

        /// <summary>
        /// A logon of with 'batch' priority. Used for scheduled tasks or jobs that may run in background.
        /// </summary>
        Batch = 4,

        /// <summary>
        /// This logon type specifies that a service accounts initiated logon to start a system service.
        /// </summary>
        Service = 5,

        /// <summary>
        /// This logon type denotes an unlock sufficient to access to a locked computer.
        /// </summary>
        Unlock = 7,

        /// <summary>
        /// A logon initiated by a user at a computer which generates clear-text information for
        /// subsequent network authentication.
        /// </summary>
        NetworkClearText = 8,

        /// <summary>
        /// The caller can clone its current token and specify new credentails for outbound connections.
        /// </summary>
        NewCredentials = 9
    }
}
