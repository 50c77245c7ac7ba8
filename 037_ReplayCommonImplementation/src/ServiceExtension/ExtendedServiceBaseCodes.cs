namespace Replay.Common.Implementation.ServiceExtension
{
    /// <summary>
    /// Service states that <see cref="ExtendedServiceBase.SetServiceState"/> takes.
    /// </summary>
    public static class ExtendedServiceBaseCodes
    {
        public const int ServiceShuttingDown = 3; /* SERVICE_STOP_PENDING */
    }
}
