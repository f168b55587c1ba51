using Belrador.Common.Functions.Scientific;
using Xunit;

namespace Belrador.Tests.CommonFunctions
{
    public class PressureConverterTests
    {
        [Fact]
        public void PsiRoundTripsThroughTorr()
        {
            Assert.Equal(14.7, PressureConverter.ConvertToPsiFromTorr(PressureConverter.ConvertToTorrFromPsi(14.7)), 6);
        }
    }
}
