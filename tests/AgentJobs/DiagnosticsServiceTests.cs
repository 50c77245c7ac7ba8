using System;
using System.IO;
using System.Text;
using Replay.Common.Contracts.Diagnostics;
using Replay.Common.Ioc;
using Replay.Logging;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    public class DiagnosticsServiceTests
    {
        [Fact]
        public void ReadingTheLogLeavesLoggingOn()
        {
            using (var agent = new AgentDomain())
            {
                agent.Run(() =>
                {
                    var diagnostics = Container.Current.Resolve<IDiagnosticsService>();
                    var logger = LoggerFactory.Instance.GetLogger(typeof(DiagnosticsServiceTests));
                    var before = "before " + Guid.NewGuid();
                    var after = "after " + Guid.NewGuid();

                    logger.Info(before);
                    Assert.Contains(before, Read(diagnostics));
                    logger.Info(after);
                    Assert.Contains(after, Read(diagnostics));
                });
            }
        }

        private static string Read(IDiagnosticsService diagnostics)
        {
            using (var stream = new MemoryStream())
            {
                diagnostics.GetLog(stream);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
