using System.Globalization;
using Replay.Localization.Base.Contracts;
using Xunit;

namespace Replay.Tests.Localization
{
    public class SafeFormatterTests
    {
        [Fact]
        public void FormatsWithTheGivenCulture()
        {
            Assert.Equal("1,5 of 3", SafeFormatter.Format(new CultureInfo("de-DE"), "{0:N1} of {1}", 1.5, 3));
        }

        [Fact]
        public void TooFewArgumentsGiveTheMismatchMessageInsteadOfThrowing()
        {
            var text = SafeFormatter.Format("{0} of {1} on {2}", "disk", null);

            Assert.Equal("Placeholder mismatch with format string [{0} of {1} on {2}] and arguments [disk, ]", text);
        }
    }
}
