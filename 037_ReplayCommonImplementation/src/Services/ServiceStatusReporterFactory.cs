/*
 * Wraps the given service handle in a new ServiceStatusReporter on every Create call.
 */
namespace Replay.Common.Implementation.Services
{
    public partial class ServiceStatusReporterFactory : IServiceStatusReporterFactory
    {
        public IServiceStatusReporter Create(System.IntPtr serviceHandle)
        {
            return new ServiceStatusReporter(serviceHandle);
        }
    }
}
