/*
 * Service-side diagnostics: writes the log into a caller stream, or restarts the service.
 */
using System.IO;

namespace Replay.Common.Contracts.Diagnostics
{
    public interface IDiagnosticsService
    {
        void GetLog(Stream logStream);

        void RestartService();
    }
}
