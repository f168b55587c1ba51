using Belrador.Common.Globalization.Dictionaries;
using Xunit;

namespace Belrador.Tests.Common
{
    public class TextTests
    {
        [Theory]
        [InlineData(BelradorErrorTypes.Communication, "Error: 2. Instrument is not communicating.")]
        [InlineData(BelradorErrorTypes.Step, "Error: 1. Critical Step Exception.")]
        [InlineData(BelradorErrorTypes.Configuration, "Error: 6. Invalid Configuration File Loaded")]
        [InlineData(BelradorErrorTypes.HeaterSetpoint, "")]
        public void ErrorTypesGiveTheirNumberedMessage(BelradorErrorTypes errorType, string expected)
        {
            Assert.Equal(expected, ErrorDictionary.GetErrorMessage(errorType));
        }

        [Fact]
        public void ErrorMessagesCarryPrefixRangeAndSetpoint()
        {
            Assert.Equal("Trap: 102. Trap: Overheated. turning off zone.", ErrorDictionary.GetErrorMessage(102, "Trap"));
            Assert.Equal("Error: 102. Trap: Overheated. turning off zone.", ErrorDictionary.GetErrorMessage(102, " "));
            Assert.Equal("Error: 3. Out of range. 60 psia Range: 0 to 50 psia", ErrorDictionary.GetRangeErrorMessage(3, 60, 0, 50, "psia"));
            Assert.Equal("Error: 3. Out of range. 12 (10)", ErrorDictionary.GetSetpointErrorMessage(3, "12", "10"));
        }

        [Theory]
        [InlineData(new object[] { 25 }, "Leak check PASSED - 25 mtorr reached")]
        [InlineData(new object[0], "Message Error: provided number of parameters does not match the expected parameters within message")]
        [InlineData(null, "Message Error: No parameters provided")]
        public void MessagesTakeExactlyTheirParameters(object[] args, string expected)
        {
            Assert.Equal(expected, MessageDictionary.GetMessageWithProvidedParameters(310, args));
        }
    }
}
