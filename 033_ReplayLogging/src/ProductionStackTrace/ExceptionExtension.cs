/*
 * Exposes ExceptionReporting.GetExceptionReport as an extension on any exception.
 */
using System;

namespace ProductionStackTrace
{
    public static class ExceptionExtension
    {
        public static string ToProductionString(this Exception ex)
        {
            return ExceptionReporting.GetExceptionReport(ex);
        }
    }
}
