namespace Replay.Core.Contracts.CloudCommunication.RemoteCall
{
    using global::Cloud.Common.Contracts.OnPremiseApps.RemoteCalls;

    /// <summary>
    /// This interface provides communication with remote call invoker that process remote calls.
    /// </summary>
    public interface IRemoteCallInvoker
    {
        /// <summary>
        /// Handles remote call request and returns remote call result.
        /// </summary>
        /// <param name="remoteCallRequest">Remote call request.</param>
        /// <returns>Remote call result.</returns>
        RemoteCallResult Invoke(RemoteCallRequest remoteCallRequest);
    }
}
