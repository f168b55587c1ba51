/*
 * Copies one file to a backup path, formed by appending an extension to its full path, and copies
 * it back again. Both operations take a lock on the instance. Each returns false when the source
 * is missing or empty, or when the copy throws. Exceptions are written to Debug and are not
 * rethrown.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Belrador.MVVM.Utils.FileBackUp
{
    public sealed class FileBackUpHelper
    {
        #region PrivateFields

        private const string DefaultBackUpExtension = ".BackUp";

        private string _BackUpFileExtension;
        private string _FileToBackUpPath;

        #endregion

        #region Constructors

        /// <summary>
        /// The path is stored as given and is only checked when BackUp or Restore runs.
        /// </summary>
        public FileBackUpHelper(string pathOfFileToBackUp, 
            string backUpFileExtension = DefaultBackUpExtension)
        {
            _FileToBackUpPath = pathOfFileToBackUp;
            SetBackUpFileExtension(backUpFileExtension);
        }

        #endregion

        #region PublicMethods

        public bool BackUp()
        {
            lock (this)
            {
                return TryMakeBackUpCopy();
            }
        }

        public bool Restore()
        {
            lock (this)
            {
                return TryRestoreFromBackUp();
            }
        }

        #endregion

        #region PrivateMethods

        private void SetBackUpFileExtension(string backUpFileExtension)
        {
            // A null, empty or whitespace extension falls back to ".BackUp".
            if (String.IsNullOrWhiteSpace(backUpFileExtension))
            {
                _BackUpFileExtension = DefaultBackUpExtension;
            }
            else
            {
                _BackUpFileExtension = backUpFileExtension;
            }
        }
        private string GetBackUpFilePath()
        {
            // The extension is appended to the whole path. For example, "C:\data\a.xml" with
            // ".BackUp" gives "C:\data\a.xml.BackUp".
            return _FileToBackUpPath + _BackUpFileExtension;
        }
        private bool TryMakeBackUpCopy()
        {
            if(!File.Exists(_FileToBackUpPath))
            {
                return false;
            }
            try
            {
                var backupFileInfo = new FileInfo(_FileToBackUpPath);

                // A zero-length source is not copied, so an empty file never overwrites an
                // existing backup.
                if (backupFileInfo.Length <= 0)
                    return false;

                // Overwrite is true, so each backup replaces the previous one.
                File.Copy(_FileToBackUpPath, GetBackUpFilePath(), true);
                return true;
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception.Message);
                Debug.WriteLine(exception.StackTrace);
            }
            return false;
        }

        private bool TryRestoreFromBackUp()
        {
            if(!File.Exists(GetBackUpFilePath()))
            {
                return false;
            }
            try
            {
                var backupFileInfo = new FileInfo(GetBackUpFilePath());

                // The same length check applies in reverse: an empty backup never overwrites the
                // live file.
                if (backupFileInfo.Length <= 0)
                    return false;

                File.Copy(GetBackUpFilePath(), _FileToBackUpPath, true);
                return true;
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception.Message);
                Debug.WriteLine(exception.StackTrace);
            }
            return false;
        }

        #endregion
    }
}
