using System;
using System.IO;
using Belrador.Common.Directories;
using Xunit;

namespace Belrador.Tests.Common
{
    public class PathsTests
    {
        private sealed class InstrumentPaths : Paths
        {
            public InstrumentPaths(string installDisk) : base(installDisk) { }

            public override string ApplicationData => Combine(Data, "7650LX\\");
        }

        [Fact]
        public void CreateDirectoriesLaysOutTheFoldersUnderTheInstallDisk()
        {
            var disk = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(disk);
            try
            {
                var paths = new InstrumentPaths(disk);

                paths.CreateDirectories();

                Assert.Equal(disk + @"SmartLabs\Data\7650LX\Calibration\", paths.Calibration);
                Assert.Equal(disk + @"SmartLabs\Applications\", paths.Applications);
                foreach (var folder in new[] { paths.SmartLabs, paths.Applications, paths.Data, paths.ApplicationData,
                                               paths.Methods, paths.Calibration, paths.Configuration, paths.Database })
                    Assert.True(Directory.Exists(folder), folder);
            }
            finally
            {
                Directory.Delete(disk, true);
            }
        }
    }
}
