// Stand-in for the ProductionStackTrace library (not served by any registry): exception reports that name each frame by module and IL offset.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace ProductionStackTrace
{
    /// <summary>
    /// Writes an exception, its inner exceptions and their frames with the IL offset of each frame
    /// and the module version id of its assembly, so the frames can be mapped to source lines
    /// later with the matching symbol files.
    /// </summary>
    public static class ExceptionReporting
    {
        public static string GetExceptionReport(Exception ex)
        {
            var report = new StringBuilder();
            var modules = new Dictionary<Guid, Module>();

            for (var current = ex; current != null; current = current.InnerException)
            {
                if (current != ex)
                {
                    report.AppendLine(" ---> ");
                }

                report.AppendFormat(CultureInfo.InvariantCulture, "{0}: {1}", current.GetType().FullName, current.Message).AppendLine();

                foreach (var frame in new StackTrace(current, false).GetFrames() ?? new StackFrame[0])
                {
                    var method = frame.GetMethod();
                    if (method == null)
                    {
                        report.AppendLine("   at <unknown>");
                        continue;
                    }

                    var module = method.Module;
                    modules[module.ModuleVersionId] = module;
                    report.AppendFormat(CultureInfo.InvariantCulture, "   at {0}.{1} +0x{2:x} in {3}",
                        method.DeclaringType != null ? method.DeclaringType.FullName : "<global>", method.Name, frame.GetILOffset(), module.Name).AppendLine();
                }
            }

            report.AppendLine("Modules:");
            foreach (var module in modules.Values)
            {
                report.AppendFormat(CultureInfo.InvariantCulture, "   {0} {1} {2}", module.Name, module.ModuleVersionId, module.Assembly.FullName).AppendLine();
            }

            return report.ToString();
        }
    }
}
