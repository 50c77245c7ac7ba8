using System;
using System.IO;
using System.Text;
using Replay.Common.Contracts.Diagnostics;
using Replay.Common.Ioc;
using Replay.Logging;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    // Agent domains that run at once all write the log file beside the program, and the lines of
    // one can be lost to another's, so the test that reads it back runs with no other beside it.
    [CollectionDefinition(nameof(DiagnosticsServiceTests), DisableParallelization = true)]
    [Collection(nameof(DiagnosticsServiceTests))]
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
