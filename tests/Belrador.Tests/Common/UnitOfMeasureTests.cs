using System.Linq;
using Belrador.Common.Collections.LengthUnitOfMeasure;
using Belrador.Common.Collections.PressureUnitOfMeasure;
using Belrador.Common.Collections.TimeUnitOfMeasure;
using Belrador.Common.Collections.VolumeCollection;
using Belrador.Common.Collections.VolumeUnitOfMeasure;
using Belrador.Common.Enums;
using Belrador.Common.Extensions;
using Belrador.Common.Extensions.Scientific;
using Xunit;

namespace Belrador.Tests.Common
{
    public class UnitOfMeasureTests
    {
        [Fact]
        public void OptionListsOfferEachUnitUnderItsDisplayName()
        {
            Assert.Equal(new[] { "Pounds/Square Inch (psi)", "Inches Mercury (inHg)", "mm Mercury (mmHg)", "Millibar (mbar)", "KiloPascal (kPa)", "Torr (torr)" },
                PressureUnitOfMeasureOptionCollection.PressureUnitOfMeasureOptions.Select(o => o.DisplayName));
            Assert.Equal(new[] { PressureUnitOfMeasure.Psi, PressureUnitOfMeasure.InHg, PressureUnitOfMeasure.MmHg, PressureUnitOfMeasure.Millibar, PressureUnitOfMeasure.KPa, PressureUnitOfMeasure.Torr },
                PressureUnitOfMeasureOptionCollection.PressureUnitOfMeasureOptions.Select(o => o.Value).ToArray());
            Assert.Equal(new[] { "Foot (ft)", "Meter (m)" }, LengthUnitOfMeasureOptionCollection.LengthUnitOfMeasureOptions.Select(o => o.DisplayName));
            Assert.Equal(new[] { "Minutes", "Hours", "Days" }, TimeUnitOfMeasureOptionCollection.TimeUnitOfMeasureOptions.Select(o => o.DisplayName));
            Assert.Equal(new[] { VolumeUnitOfMeasure.CubicCentimeter, VolumeUnitOfMeasure.Milliliters, VolumeUnitOfMeasure.Liters },
                VolumeUnitOfMeasureOptionCollection.VolumeUnitOfMeasureOptions.Select(o => o.Value).ToArray());
        }

        [Theory]
        [InlineData(PressureUnitOfMeasure.Psi, false, "psia")]
        [InlineData(PressureUnitOfMeasure.Psi, true, "psig")]
        [InlineData(PressureUnitOfMeasure.InHg, true, "inHg(g)")]
        [InlineData(PressureUnitOfMeasure.Torr, false, "torr(a)")]
        [InlineData(PressureUnitOfMeasure.None, false, "None")]
        public void PressureAbbreviationMarksGaugeOrAbsolute(PressureUnitOfMeasure unit, bool isGauge, string expected)
        {
            Assert.Equal(expected, unit.GetUnitAbbreviation(isGauge));
        }

        [Theory]
        [InlineData(PressureUnitOfMeasure.Psi, 14.7)]
        [InlineData(PressureUnitOfMeasure.None, 14.7)]
        [InlineData(PressureUnitOfMeasure.InHg, 29.9295)]
        [InlineData(PressureUnitOfMeasure.MmHg, 760.2094)]
        [InlineData(PressureUnitOfMeasure.KPa, 101.3529)]
        [InlineData(PressureUnitOfMeasure.Millibar, 1013.5293)]
        [InlineData(PressureUnitOfMeasure.Torr, 760.2095)]
        public void PressureConvertsFromPsiAndBackByUnit(PressureUnitOfMeasure unit, double atSeaLevel)
        {
            double converted = 14.7.ConvertToOtherFromPsi(unit);

            Assert.Equal(atSeaLevel, converted, 2);
            Assert.Equal(14.7, converted.ConvertToPsiFromOther(unit), 9);
        }

        [Fact]
        public void LengthTimeAndVolumeConvertToAndFromBaseUnitsByUnit()
        {
            Assert.Equal(32.808, 10d.ConvertToFeetFromOther(LengthUnitOfMeasure.Meter), 9);
            Assert.Equal(10, 32.808.ConvertToOtherFromFeet(LengthUnitOfMeasure.Meter), 9);
            Assert.Equal(7, 7d.ConvertToFeetFromOther(LengthUnitOfMeasure.Foot), 9);
            Assert.Equal(90, 1.5.ConvertToMinutesFromOther(TimeUnitOfMeasure.Hour), 9);
            Assert.Equal(2880, 2d.ConvertToMinutesFromOther(TimeUnitOfMeasure.Day), 9);
            Assert.Equal(0.5, 720d.ConvertToOtherFromMinutes(TimeUnitOfMeasure.Day), 9);
            Assert.Equal(2, 120d.ConvertToOtherFromMinutes(TimeUnitOfMeasure.Hour), 9);
            Assert.Equal(2500, 2.5.ConvertToCubicCentimetersFromOther(VolumeUnitOfMeasure.Liters), 9);
            Assert.Equal(0.25, 250d.ConvertToOtherFromCubicCentimeters(VolumeUnitOfMeasure.Liters), 9);
            Assert.Equal(20, 20d.ConvertToOtherFromCubicCentimeters(VolumeUnitOfMeasure.Milliliters), 9);
        }

        [Theory]
        [InlineData(VolumeTypes.Canister450mL, "450 mL", 450, 450, 450)]
        [InlineData(VolumeTypes.Canister1_4L, "1.4 Liter", 1400, 1290, 1290)]
        [InlineData(VolumeTypes.Canister3_2L, "3.2 Liter", 3200, 3000, 2890)]
        [InlineData(VolumeTypes.Canister15L, "15 Liter", 15000, 15000, 15000)]
        [InlineData(VolumeTypes.Custom, "Custom", 0, 0, 0)]
        [InlineData(VolumeTypes.Error, "Error", 0, 0, 0)]
        public void CanisterVolumesAreMaskedTrueOrActual(VolumeTypes canister, string name, double masked, double trueVolume, double actual)
        {
            Assert.Equal(name, canister.GetDisplayName());
            Assert.Equal(masked, canister.GetMaskedVolumeML());
            Assert.Equal(trueVolume, canister.GetTrueVolumeML());
            Assert.Equal(actual, canister.GetTrueVolumeML(true));
            Assert.Equal(canister == VolumeTypes.Custom, canister.IsCustom());
        }

        [Fact]
        public void CanisterOptionsListTheOfferedCanisters()
        {
            Assert.Equal(new[] { VolumeTypes.Canister450mL, VolumeTypes.Canister600mL, VolumeTypes.Canister1_4L, VolumeTypes.Canister2_7L,
                                 VolumeTypes.Canister3_2L, VolumeTypes.Canister6L, VolumeTypes.Canister15L, VolumeTypes.Custom },
                VolumeOptionCollection.VolumeOptions.Select(o => o.Value).ToArray());
            Assert.Equal("6 Liter", VolumeOptionCollection.VolumeOptions[5].DisplayName);
        }
    }
}
