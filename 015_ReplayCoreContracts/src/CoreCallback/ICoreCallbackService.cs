namespace Replay.Core.Contracts.CoreCallback
{
    using System.Net;
    using Replay.Common.Contracts.CoreCallback;
    
    /// <summary>
    /// Provides service for callback.
    /// </summary>
    public interface ICoreCallbackService
    {
        /// <summary>
        /// Processes agent protection request.
        /// </summary>
        /// <param name="coreCallbackRequest">Core callback request.</param>
        /// <param name="address">Agent IP address.</param>
        /// <returns>Callback response.</returns>
#pragma warning disable 618
        CoreCallbackResponse ProcessAgentProtectionRequest(CoreCallbackRequest coreCallbackRequest, IPAddress address);
#pragma warning restore 618
    }
}
