/*
 * Builds the instrument's folder paths by joining an install-disk root with fixed folder segments.
 * Each property builds its path from a parent property, starting from SmartLabs, so every result
 * ends in a backslash. CreateDirectories makes the folders on disk. With the default root,
 * Calibration becomes "C:\SmartLabs\" + "Data\" + "7650\" + "Calibration\" =
 * "C:\SmartLabs\Data\7650\Calibration\".
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Directories {
    using System.IO;

    internal sealed class Paths {

        //// dependancies

        private readonly string _InstallDisk = @"C:\";

        //// directory constants

        private const string APPLICATIONS = @"Applications\";
        /// <summary>
        /// Every segment ends in a backslash because Combine and DiskCombine only concatenate and
        /// never insert a separator.
        /// </summary>
        private const string CALIBRATION = @"Calibration\";
        private const string CONFIGURATION = @"Configuration\";
        private const string DATA = @"Data\";
        private const string DATABASE = @"Database\";
        private const string SMARTLABS = @"SmartLabs\";

        /// <summary>
        /// The root must end with a backslash; passing "D:" would yield "D:SmartLabs\", a path
        /// relative to the current directory on that drive.
        /// </summary>
        public Paths(string installDisk = @"C:\") {
            this._InstallDisk = installDisk;
        }

        public string ApplicationData {
            get { return Combine(this.Data, @"7650\"); }
        }

        public string Applications {
            get { return Combine(this.SmartLabs, Paths.APPLICATIONS); }
        }

        public string Calibration {
            get { return Combine(this.ApplicationData, Paths.CALIBRATION); }
        }

        public string Configuration {
            get { return Combine(this.ApplicationData, Paths.CONFIGURATION); }
        }

        public string Data {
            get { return Combine(this.SmartLabs, Paths.DATA); }
        }

        public string SmartLabs {
            get { return DiskCombine(Paths.SMARTLABS); }
        }

        public static Paths GetPaths(string installDisk = @"C:\") {
            return new Paths(installDisk);
        }

        /// <summary>
        /// ApplicationData is never created directly; creating Calibration also creates the missing
        /// parent "...\Data\7650\", because Directory.CreateDirectory builds every missing folder
        /// on the path.
        /// </summary>
        public void CreateDirectories() {
            CreateDirectory(this.SmartLabs);
            CreateDirectory(this.Applications);
            CreateDirectory(this.Data);

            CreateDirectory(this.Calibration);
            CreateDirectory(this.Configuration);
        }

        #region Methods
        /// <summary>
        /// Plain string concatenation rather than Path.Combine, so the prefix must already end in a
        /// separator.
        /// </summary>
        private string Combine(string prefix, string suffix) {
            return $@"{prefix}{suffix}";
        }
        /// <summary>
        /// The existence check skips the call for folders already present, so running
        /// CreateDirectories twice is harmless.
        /// </summary>
        private void CreateDirectory(string path) {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }
        private string DiskCombine(string path) {
            return $@"{this._InstallDisk}{path}";
        }
        #endregion
    }
}
