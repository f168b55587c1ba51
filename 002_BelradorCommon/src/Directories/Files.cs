/*
 * Writes embedded text resources to disk under directories supplied by a Paths subclass. A derived
 * class provides the ResourceManager. The protected helpers either copy a calibration model from
 * resources only when its file is absent, or write any resource to a given path, optionally
 * overwriting. Target directories must already exist, because File.WriteAllText does not create
 * them, so Paths.CreateDirectories is expected to run first.
 */
using System.IO;
using System.Resources;

namespace Belrador.Common.Directories
{
    public abstract class Files<TPaths> where TPaths : Paths
    {
        private TPaths _Paths;

        public Files(TPaths paths)
        {
            _Paths = paths;
        }

        protected TPaths Paths { get { return _Paths; } }

        #region Properties

        protected abstract ResourceManager ResourceManager { get; }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds the same file name that CopyUnicardModel writes: filename "Foo" gives Calibration
        /// + "Foo.xml", which relies on Calibration ending in a backslash.
        /// </summary>
        protected bool DoesUnicardModelExist(string filename)
        {
            string unicardModel = string.Format("{0}{1}.xml", _Paths.Calibration, filename);

            if (File.Exists(unicardModel))
            {
                return true;
            }
            else
                return false;
        }

        protected void InstallUnicard(string filename)
        {
            if (!DoesUnicardModelExist(filename))
            {
                CopyUnicardModel(filename);
            }
        }

        protected void InstallFile(string filepath, string resourcename, bool overwriteExisting = false)
        {
            if (overwriteExisting)
                File.WriteAllText(filepath, ResourceManager.GetString(resourcename));

            else if(!File.Exists(filepath))
                File.WriteAllText(filepath, ResourceManager.GetString(resourcename));
        }

        #endregion

        #region Private Methods

        private void CopyUnicardModel(string filename)
        {
            string unicardModel = string.Format("{0}{1}.xml", _Paths.Calibration, filename);

            File.WriteAllText(unicardModel, ResourceManager.GetString(filename));
        }

        #endregion
    }
}
