namespace Replay.Common.Implementation.Services
{
    public partial class ServiceStatusReporterFactory : IServiceStatusReporterFactory
    {
    }
}
