using System;
using System.ServiceProcess;
using System.Threading;

namespace Replay.Common.Contracts.WindowsServices
{
    /// <summary>
    /// Provides API to work with Windows Service (<see cref="ServiceController"/>)
    /// </summary>
    public interface IWindowsService : IDisposable
    {
        /// <summary>
        /// Windows Service name
        /// </summary>
        string ServiceName { get; }

        /// <summary>
        /// Returns Windows Service status
        /// </summary>
        ServiceControllerStatus Status { get; }

        /// <summary>
        /// Gets maximum wait time for a service to start/ stop and to operation to complete.
        /// </summary>
        TimeSpan WaitTimeout { get; set; }

        /// <summary>
        /// Provides information about service support for stop operation
        /// </summary>
        bool CanStop { get; }

        /// <summary>
        /// If service is not currently running, starts it and waits for it to go to a running state. Operation fails
        /// after <see cref="WaitTimeout"/>.
        /// </summary>
        void Start();

        /// <summary>
        /// If service is not currently running, starts it and waits for it to go to a running state. Operation fails
        /// after <see cref="WaitTimeout"/> or when <paramref name="cancellationToken"/> is triggered.
        /// </summary>
        void Start(CancellationToken cancellationToken);

        /// <summary>
        /// If service is currently running, stops it and waits for it to go to a stopped state. Operation fails
        /// after <see cref="WaitTimeout"/>
        /// </summary>
        void Stop();

        /// <summary>
        /// If service is currently running, stops it and waits for it to go to a stopped state. Operation fails
        /// after <see cref="WaitTimeout"/> or when <paramref name="cancellationToken"/> is triggered.
        /// </summary>
        void Stop(CancellationToken cancellationToken);

        /// <summary>
        /// If service is currently running, stops it and waits for it to go to a stopped state. Operation fails
        /// after <see cref="WaitTimeout"/> from <paramref name="waitStartTimeUtc"/> or when
        /// <paramref name="cancellationToken"/> is triggered.
        /// </summary>
        void Stop(CancellationToken cancellationToken, DateTime waitStartTimeUtc);

        /// <summary>
        /// Enables service for startup (sets startup type to manual)
        /// </summary>
        void Enable();

        /// <summary>
        /// Disables service for startup (sets startup type to disabled)
        /// </summary>
        void Disable();
    }
}
