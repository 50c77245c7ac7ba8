using System.Threading;

namespace Cloud.Common.Contracts.Common
{
    /// <summary>
    /// Description of worker that starts from OnStart method of cloud service.
    /// </summary>
    public interface ICloudWorker
    {
        /// <summary>
        /// Runs worker with specified cancellation token.
        /// </summary>
        void Run(CancellationToken cancellationToken);
    }
}
