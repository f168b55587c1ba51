/*
 * Checks that installing the default board calibrations writes board 16's file with six items in a
 * fixed order, all tagged with board 16. A Unicard17.xml already in the calibration folder must
 * keep its content. The run uses a fresh folder under the temp path.
 */
using System;
using System.IO;
using System.Linq;
using Belrador.MVVM.Utils.Serialization;
using Belrador.SL2.Models.Serializable;
using FenbeTia.Infrastructure.Directories;
using Xunit;

namespace Belrador.Tests.FenbeTia
{
    public class DefaultCalibrationTests
    {
        [Fact]
        public void InstalledDefaultsReadBackAsEachBoardsCalibrationAndASavedOneIsKept()
        {
            // The root ends with a separator because file names are appended to paths.Calibration
            // by plain string concatenation.
            var paths = new Paths(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar);
            paths.CreateDirectories();
            // This file must still read "saved" after installing, showing that an existing file is
            // not overwritten.
            File.WriteAllText(paths.Calibration + "Unicard17.xml", "saved");

            Files.GetFiles(paths).InstallUnicards();

            var result = new BelradorFileSerializationHelper<CalibrationCollections>().Deserialize(paths.Calibration + "Unicard16.xml");
            Assert.True(result.WasSuccessful, result.ErrorMessage);
            var items = result.DeserializedModel.CalibrationItems;
            Assert.Equal(new[] { "TemperatureZone1", "TemperatureZone2", "TemperatureZone3", "TemperatureZone4", "PressureSensors1", "PressureSensors2" },
                         items.Select(i => i.Key));
            Assert.All(items, i => Assert.Equal(16, i.BoardNumber));
            Assert.Equal("saved", File.ReadAllText(paths.Calibration + "Unicard17.xml"));
        }
    }
}
