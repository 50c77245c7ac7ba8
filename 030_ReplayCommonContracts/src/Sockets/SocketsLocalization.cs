namespace Replay.Common.Contracts.Sockets
{
    /// <summary>
    /// The texts of the socket exceptions.
    /// </summary>
    public static class SocketsLocalization
    {
        public static string SocketConnectionCloseExceptionMessage
        {
            get { return "The socket connection has been closed."; }
        }
    }
}
