using Replay.Core.Contracts.Cloud.Deployment;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Export queue entry factory to unload script engine from queue service code.
    /// </summary>
    public interface IExportQueueEntryFactory
    {
        /// <summary>
        /// Create new <see cref="ExportQueueEntry"/>.
        /// </summary>
        /// <param name="service">Export queue service.</param>
        /// <param name="exportJobRequest">Export request.</param>
        IExportQueueEntry CreateExportQueueEntry(IExportQueueService service, ExportJobRequest exportJobRequest);

        /// <summary>
        /// Create a <see cref="DeployQueueEntry"/> to enqueue a deploy during an export with "Enqueue later" option.
        /// </summary>
        IDeployQueueEntry CreateDeployQueueEntry(IExportQueueService service, DeployCloudVirtualMachineJobRequest deployCloudVirtualMachineJobRequest);
    }
}
