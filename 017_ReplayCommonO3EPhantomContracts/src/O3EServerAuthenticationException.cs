namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;

    /// <summary>
    /// A repository server refused the credentials.
    /// </summary>
    [Serializable]
    public class O3EServerAuthenticationException : Exception
    {
        public O3EServerAuthenticationException(string message)
            : base(message)
        {
        }
    }
}
