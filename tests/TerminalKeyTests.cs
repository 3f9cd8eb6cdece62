using System.Windows.Forms;
using RALSATOR.AmtSpecific;
using Xunit;

namespace RALSATOR.Tests
{
    public class TerminalKeyTests
    {
        [Fact]
        public void EscIsSentOnceOrTwiceAsTheBuilderIsSet()
        {
            var builder = new IntelKeyBuilder();
            Assert.Equal(new byte[] { 27 }, builder.Translate(Keys.Escape, false, false, false));
            builder.SendEscTwice = true;
            Assert.Equal(new byte[] { 27, 27 }, builder.Translate(Keys.Escape, false, false, false));
        }
    }
}
