namespace Replay.Core.Contracts.Snmp
{
    using Replay.Core.Contracts.Events;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>Provides sending of SNMP alert traps.</summary>
    public interface ISnmpService : IConfigurableService<SnmpServiceConfiguration>, IBackupableService
    {
        /// <summary>Sends an alert trap.</summary>
        /// <param name="specific">The specific trap code.</param>
        /// <param name="message">The alert message.</param>
        /// <param name="level">The event level.</param>
        void SendAlertTrap(int specific, string message, EventLevel level);
    }
}
