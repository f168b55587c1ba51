/*
 * Builds the install directory tree by plain string concatenation. SmartLabs sits on the install
 * disk, Applications and Data sit under SmartLabs, and Database, Calibration, Configuration and
 * Methods sit under ApplicationData, which each subclass defines. With the default disk, SmartLabs
 * is "C:\SmartLabs\" and Applications is "C:\SmartLabs\Applications\".
 */
using System.IO;

namespace Belrador.Common.Directories
{
    public abstract class Paths
    {
        protected const string CALIBRATION = "Calibration\\";
        protected const string CONFIGURATION = "Configuration\\";
        protected const string METHODS = "Methods\\";
        protected const string SEQUENCES = "Sequences\\";

        private const string APPLICATIONS = "Applications\\";
        private const string DATA = "Data\\";
        private const string DATABASE = "Database\\";
        private const string SMARTLABS = "SmartLabs\\";

        private readonly string _InstallDisk = @"C:\";

        /// <summary>
        /// installDisk needs its trailing backslash: "D:" would give "D:SmartLabs\", a
        /// drive-relative path.
        /// </summary>
        public Paths(string installDisk = @"C:\")
        {
            _InstallDisk = installDisk;
        }

        public string Database { get { return Combine(ApplicationData, DATABASE); } }
        public string Applications { get { return Combine(SmartLabs, APPLICATIONS); } }
        public string Calibration { get { return Combine(ApplicationData, CALIBRATION); } }
        public string Configuration { get { return Combine(ApplicationData, CONFIGURATION); } }
        public string Data { get { return Combine(SmartLabs, DATA); } }
        public string Methods { get { return Combine(ApplicationData, METHODS); } }
        public string SmartLabs { get { return DiskCombine(SMARTLABS); } }
        public abstract string ApplicationData { get; }

        /// <summary>
        /// Creates parents before their children, and leaves existing directories alone.
        /// </summary>
        public virtual void CreateDirectories()
        {
            CreateDirectory(SmartLabs);
            CreateDirectory(Applications);
            CreateDirectory(Data);
            CreateDirectory(ApplicationData);
            CreateDirectory(Methods);
            CreateDirectory(Calibration);
            CreateDirectory(Configuration);
            CreateDirectory(Database);
        }

        /// <summary>
        /// Joins without adding a separator, so every prefix must already end in a backslash; each
        /// segment constant does, and ApplicationData must too.
        /// </summary>
        protected string Combine(string prefix, string suffix)
        {
            return string.Format("{0}{1}", prefix, suffix);
        }

        protected void CreateDirectory(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        protected string DiskCombine(string path)
        {
            return string.Format(@"{0}{1}", _InstallDisk, path);
        }
    }
}
