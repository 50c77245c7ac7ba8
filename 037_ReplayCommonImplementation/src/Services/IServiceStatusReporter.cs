/*
 * Declares notifications for each stage of a service's lifecycle, from starting through stopped,
 * plus disposal.
 */
namespace Replay.Common.Implementation.Services
{
    public interface IServiceStatusReporter : System.IDisposable
    {
        void OnServiceStarting();

        void OnServiceStarted();

        void OnServiceStopping();

        void OnServiceStopped();
    }
}
