using System.Globalization;

namespace Replay.Common.Implementation.WindowsServices
{
    /// <summary>
    /// Messages of the Windows service helpers.
    /// </summary>
    internal static class WindowsServecesLocalization
    {
        public static CultureInfo Culture => CultureInfo.CurrentCulture;

        public static string TheSpecifiedServiceNameWasntFouned => "The specified service name was not found";

        public static string TimeExceededWhileWaitingDesiredServiceState => "Time exceeded while waiting for service '{0}' to reach the state '{1}'";
    }
}
