using System;
using System.IO;
using Replay.Logging;
using Xunit;

namespace Replay.Tests.Logging
{
    public class LoggerFactoryTests
    {
        [Fact]
        public void LoggerWritesToTheLogFileOfTheDefaultConfiguration()
        {
            var message = "entry " + Guid.NewGuid();
            var logger = LoggerFactory.Instance.GetLogger(typeof(LoggerFactoryTests));

            logger.ErrorException(new InvalidOperationException("boom"), "{0} failed", message);
            var path = LoggerFactory.Instance.LogFilePath;
            LoggerFactory.Instance.Flush();

            var text = File.ReadAllText(path);
            Assert.Contains(message + " failed", text);
            Assert.Contains("boom", text);
        }
    }
}
