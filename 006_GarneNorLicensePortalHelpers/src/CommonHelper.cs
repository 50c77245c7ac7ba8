/*
 * Supplies logger names: one read from the LoggerName app setting on each access, and two fixed
 * strings.
 */
using System.Web.Configuration;

namespace GarneNor.LicensePortal.Helpers
{
    public static class CommonHelper
    {
        public static string LoggerName => WebConfigurationManager.AppSettings["LoggerName"];

        public static string ExpirationSynchronizationServiceLoggerName => "ExpirationSynchronizationService";

        public static string SchedulerService => "SchedulerService";
    }
}
