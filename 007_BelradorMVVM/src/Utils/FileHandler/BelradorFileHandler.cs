/*
 * Tracks file state for loading and saving a TDataModel through Windows Forms dialogs and a
 * serialization helper. _Extensions pairs each extension with a format label and feeds the dialog
 * filter, the filter index, the reading of the chosen extension and the trimming of repeated
 * extensions. Loading runs Load or LoadFromPath, then Deserialize, then the FileLoaded event that
 * hands the model to subscribers. Saving runs Save or SaveToSelectedFilePath, then SaveToPath,
 * then Serialize, then FileSaved. FileName, FileSavedAt, RequireSave, IsFileLoading and
 * IsFileLoaded change only on success, apart from IsFileLoading, and raise PropertyChanged for
 * binding.
 */
using Belrador.MVVM.Utils.Serialization;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Belrador.MVVM.Utils.FileHandler
{
    internal sealed class BelradorFileHandler<TDataModel> : BindableBase, IFileHandler<TDataModel>, IDisposable
        where TDataModel : class, new()
    {
        #region Fields

        private const string DefaultFileName = "Default";

        private string _DefaultExtension;
        private string _DefaultFolder;
        private string _DefaultSelectedExportFormat;
        /// <summary>
        /// Keys are extensions without a leading dot, and values are the labels shown in dialog
        /// filters.
        /// </summary>
        private Dictionary<string, string> _Extensions = new Dictionary<string, string>();
        private string _ErrorMessage;
        private string _FileName = string.Empty;
        private string _FileSavedAt = string.Empty;
        private bool _IsFileLoaded;
        private bool _IsFileLoading;
        private bool _RequireSave;
        private string _SelectedFileExt;
        private string _SelectedFileName;
        private BelradorFileSerializationHelper<TDataModel> _SerializationHelper = new BelradorFileSerializationHelper<TDataModel>();
        private bool _Disposed;

        #endregion

        #region Constructors

        internal BelradorFileHandler()
        { }
        #endregion

        #region Events

        public event FileLoadedHandler<TDataModel> FileLoaded;
        public event FileLoadingHandler FileLoading;
        public event FileSavedHandler FileSaved;
        public event FileSavingHandler FileSaving;
        #endregion

        #region Properties

        public string DefaultExtension
        {
            get { return _DefaultExtension; }
            // The pair is registered only if an export format is already set.
            // SetDefaultSelectedExportFormat registers it in the other order, so either call order
            // works. For example, SetDefaultExtensionAndExportFormat("xml") sets the extension
            // first, which adds nothing and makes SelectedFileExt "xml". Setting the format then
            // adds the pair xml to xml.
            private set
            {
                if (!SetProperty(ref _DefaultExtension, value))
                    return;

                if (!_Extensions.ContainsKey(value) && !string.IsNullOrEmpty(DefaultSelectedExportFormat))
                    _Extensions.Add(value, DefaultSelectedExportFormat);

                SetSelectedFileExtIfEmpty();
            }
        }

        /// <summary>
        /// The folder is joined without a separator, so it must end with one. For example,
        /// "C:\cfg\" with "xml" gives "C:\cfg\Default.xml".
        /// </summary>
        public string DefaultFilePath
        {
            get { return $"{_DefaultFolder}{DefaultFileName}.{DefaultExtension}"; }
        }

        public string DefaultFolder
        {
            get { return _DefaultFolder; }
        }

        public string DefaultSelectedExportFormat
        {
            get { return _DefaultSelectedExportFormat; }
            private set
            {
                if (SetProperty(ref _DefaultSelectedExportFormat, value))
                {
                    if (string.IsNullOrEmpty(DefaultExtension))
                        return;

                    if (!_Extensions.ContainsKey(DefaultExtension) && !string.IsNullOrEmpty(value))
                        _Extensions.Add(DefaultExtension, value);
                }
            }
        }

        public string FileErrorMessage
        {
            get { return _ErrorMessage; }
            private set { SetProperty(ref _ErrorMessage, value); }
        }

        public string FileName
        {
            get { return _FileName; }
            private set
            {
                if (SetProperty(ref _FileName, value))
                {
                    // ShortFileName is derived from FileName, so its change is raised here as
                    // well.
                    OnPropertyChanged(nameof(ShortFileName));
                }
            }
        }

        public string FileSavedAt
        {
            get { return _FileSavedAt; }
            private set { SetProperty(ref _FileSavedAt, value); }
        }

        public bool IsFileLoaded
        {
            get { return _IsFileLoaded; }
            private set { SetProperty(ref _IsFileLoaded, value); }
        }

        public bool IsFileLoading
        {
            get { return _IsFileLoading; }
            private set { SetProperty(ref _IsFileLoading, value); }
        }

        public bool RequireSave
        {
            get { return _RequireSave; }
            set { SetProperty(ref _RequireSave, value); }
        }

        public string RequireSaveMessage
        {
            get { return "Save Required"; }
        }

        public string SelectedFileExt
        {
            get { return _SelectedFileExt; }
            private set { SetProperty(ref _SelectedFileExt, value); }
        }

        public string SelectedFileName
        {
            get { return _SelectedFileName; }
            private set { SetProperty(ref _SelectedFileName, value); }
        }

        /// <summary>
        /// Removes the DefaultFolder text from FileName. For example, "C:\cfg\a.xml" with the
        /// folder "C:\cfg\" shows "a.xml".
        /// </summary>
        public string ShortFileName
        {
            get
            {
                string name = "";

                if (string.IsNullOrWhiteSpace(FileName))
                {
                    name = "File Not Loaded";
                }
                else
                {
                    var tempName = FileName.Replace(DefaultFolder, "");
                    name = $"{tempName}";
                }

                return name;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registers the extension with itself as its label. Blank or already-registered extensions
        /// are ignored.
        /// </summary>
        public void AddExtensionAndExportFormat(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension))
                return;

            if (_Extensions.ContainsKey(extension))
                return;

            _Extensions.Add(extension, extension);
        }

        /// <summary>
        /// Only records the chosen path and extension and loads nothing. It returns false when the
        /// extension cannot be read from the chosen name.
        /// </summary>
        public bool CallLoadDialog()
        {
            var dialog = new OpenFileDialog();
            dialog.DefaultExt = DefaultExtension;
            dialog.Filter = BuildFilter();
            // The filter index is 1-based and follows the same order as the entries in
            // BuildFilter.
            dialog.FilterIndex = GetExtensionIndex();
            dialog.InitialDirectory = _DefaultFolder;

            var result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                if (!GetSelectedFileExtFromDialogFileName(dialog.FileName))
                {
                    return false;
                }
                else
                {
                    SelectedFileName = dialog.FileName;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The default file counts as present only if it exists and is not empty. Errors are logged
        /// and reported as false.
        /// </summary>
        public bool DoesDefaultFileExist()
        {
            try
            {
                if (!File.Exists(DefaultFilePath))
                {
                    return false;
                }

                var fileInfo = new FileInfo(DefaultFilePath);
                var length = fileInfo.Length;

                if (length <= 0)
                    return false;

                return true;
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception.Message);
                Debug.WriteLine(exception.StackTrace);
            }
            return false;
        }

        public bool Load()
        {
            var dialog = new OpenFileDialog();
            dialog.DefaultExt = DefaultExtension;
            dialog.Filter = BuildFilter();
            dialog.FilterIndex = 1;
            dialog.InitialDirectory = _DefaultFolder;

            var result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                return LoadFromPath(dialog.FileName);
            }

            return false;
        }

        /// <summary>
        /// Failed deserialization is turned into an exception so that it shares the catch path.
        /// That path sets FileErrorMessage, traces the error, clears IsFileLoading and returns
        /// false, and no FileLoaded event is raised. FileLoading is raised before the attempt in
        /// every case.
        /// </summary>
        public bool LoadFromPath(string path)
        {
            var result = false;
            DeserializeResult<TDataModel> deserializeResult = null;
            try
            {
                IsFileLoading = true;
                RaiseFileLoading(path);
                deserializeResult = _SerializationHelper.Deserialize(path);

                if (!deserializeResult.WasSuccessful)
                    throw new Exception($"Deserialization Failed.  Was StreamWriter: {deserializeResult.WasStreamWriterError}, Was Xml Serializer: {deserializeResult.WasXmlSerializerError}, Error: {deserializeResult.ErrorMessage}");


                result = deserializeResult.WasSuccessful;
            }
            catch (Exception e)
            {
                FileErrorMessage = $"LoadFromPath {path} Error: {e.Message}";
                Trace.WriteLine(FileErrorMessage);
                Trace.WriteLine(e.StackTrace);
                IsFileLoading = false;
            }

            // FileLoaded subscribers receive the model before RequireSave, FileName and the loaded
            // flags change.
            if (result)
            {
                RaiseFileLoaded(deserializeResult.DeserializedModel);
                RequireSave = false;
                ResetFileSavedAt();
                FileName = path;
                IsFileLoading = false;
                IsFileLoaded = true;
            }

            return result;
        }

        public void RemoveExtensionAndExportFormat(string extension)
        {
            if (!_Extensions.ContainsKey(extension))
                return;

            _Extensions.Remove(extension);
        }
        public void ResetFileSavedAt()
        {
            FileSavedAt = string.Empty;
        }
        public bool Save(TDataModel dataModel)
        {
            var dialog = new SaveFileDialog();
            dialog.DefaultExt = DefaultExtension;
            dialog.Filter = BuildFilter();
            dialog.FilterIndex = 1;
            dialog.InitialDirectory = DefaultFolder;

            var result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                return SaveToPath(dialog.FileName, dataModel);
            }

            return false;
        }
        public bool SaveToPath(string path, TDataModel dataModel)
        {
            // Repeated extensions are collapsed first, so the events, the written file and
            // FileName all use the trimmed path.
            var fileName = TrimDuplicateFileExtensions(path);

            FileSaving?.Invoke(this, fileName);
            var result = false;

            try
            {
                var serializeResult = _SerializationHelper.Serialize(fileName, dataModel);

                if (!serializeResult.WasSuccessful)
                    throw new Exception($"Serialization Failed.  Was StreamWriter: {serializeResult.WasStreamWriterError}, Was Xml Serializer: {serializeResult.WasXmlSerializerError}, Error: {serializeResult.ErrorMessage}");

                result = true;

                // The saved state changes only when serialization succeeded. A failure leaves the
                // previous FileName in place.
                RequireSave = false;
                FileName = fileName;
                FileSavedAt = $"File Saved. {DateTime.Now.ToShortTimeString()}";
            }
            catch (Exception e)
            {
                FileErrorMessage = $"StreamWriter: {fileName} Error: {e.Message}";
                Trace.WriteLine(FileErrorMessage);
                Trace.WriteLine(e.StackTrace);
            }

            // Raised outside the try block, so an exception thrown by a FileSaved handler is not
            // caught here.
            if (result)
                RaiseFileSaved();

            return result;
        }
        /// <summary>
        /// Asks for a path through the save dialog, which also records it in SelectedFileName, and
        /// returns false if the user cancels.
        /// </summary>
        public bool SaveToSelectedFilePath(TDataModel dataModel)
        {
            if (!CallSaveDialog())
            {
                return false;
            }

            return SaveToPath(SelectedFileName, dataModel);
        }

        public void SetDefaultExtension(string defaultExtension)
        {
            DefaultExtension = defaultExtension;
        }

        public void SetDefaultExtensionAndExportFormat(string extension)
        {
            SetDefaultExtension(extension);
            SetDefaultSelectedExportFormat(extension);
        }

        public void SetDefaultFolder(string defaultFolder)
        {
            _DefaultFolder = defaultFolder;
        }
        public void SetDefaultSelectedExportFormat(string defaultSelectedExportFormat)
        {
            DefaultSelectedExportFormat = defaultSelectedExportFormat;
        }
        public void SetSelectedFileExt(string selectedFileExt)
        {
            SelectedFileExt = selectedFileExt;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Lists each registered pair and then the catch-all entry. For example, {xml: "xml"} gives
        /// "xml files (*.xml)|*.xml|All files (*.*)|*.*".
        /// </summary>
        private string BuildFilter()
        {
            List<string> result = new List<string>();

            string total = string.Empty;

            foreach (var pair in _Extensions)
            {
                result.Add($"{pair.Value} files (*.{pair.Key})|*.{pair.Key}");
            }

            foreach (string item in result)
            {
                total += $"{item}|";
            }

            total += "All files (*.*)|*.*";

            return total;
        }
        private bool CallSaveDialog()
        {
            var dialog = new SaveFileDialog();
            dialog.DefaultExt = DefaultExtension;
            dialog.Filter = BuildFilter();
            dialog.FilterIndex = GetExtensionIndex();
            dialog.InitialDirectory = DefaultFolder;

            var result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                SelectedFileName = dialog.FileName;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Counts from 1 in the same order that BuildFilter uses, and returns 1 when nothing
        /// matches. Keys are compared with SelectedFileExt in upper case, so only a key stored in
        /// upper case can match.
        /// </summary>
        private int GetExtensionIndex()
        {
            int current = 0;

            foreach (var pair in _Extensions)
            {
                current++;

                if (pair.Key.Equals(SelectedFileExt.ToUpper()))
                    return current;
            }

            return 1;
        }

        /// <summary>
        /// Takes the text after the last dot. If any label contains a dot, it takes the last two
        /// segments instead. For example, "C:\d\a.cfg.xml" gives "cfg.xml" when such a label
        /// exists, and "xml" otherwise.
        /// </summary>
        private bool GetSelectedFileExtFromDialogFileName(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return false;

            var result = string.Empty;

            var splits = fileName.Split('.');
            var length = splits.Length;

            if (length <= 0)
                return false;

            var useTwoPartExtension = false;

            foreach (var pair in _Extensions)
            {
                if (pair.Value.Contains('.'))
                    useTwoPartExtension = true;
            }

            result = splits[length - 1];

            if (useTwoPartExtension && length > 1)
                result = splits[length - 2] + "." + result;

            if (string.IsNullOrWhiteSpace(result))
                return false;

            SelectedFileExt = result;
            return true;
        }

        private void LoadDefaultExecute(object arg)
        {
            LoadFromPath(DefaultFilePath);
        }

        private void LoadExecute(object arg)
        {
            Load();
        }
        private void RaiseFileLoaded(TDataModel dataModel)
        {
            FileLoaded?.Invoke(null, dataModel);
        }

        private void RaiseFileLoading(string path)
        {
            FileLoading?.Invoke(this, path);
        }
        private void RaiseFileSaved()
        {
            FileSaved?.Invoke(this, FileName);
        }
        /// <summary>
        /// A SelectedFileExt that is not blank is kept. Otherwise it is taken from
        /// DefaultExtension.
        /// </summary>
        private void SetSelectedFileExtIfEmpty()
        {
            if (!string.IsNullOrWhiteSpace(SelectedFileExt))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(DefaultExtension))
            {
                SelectedFileExt = "NONE";
            }

            SelectedFileExt = DefaultExtension;
        }
        /// <summary>
        /// Finds the first registered key whose ".key" appears in the name part of the path. It
        /// removes every occurrence from the name and appends the extension once, and the directory
        /// part is left untouched. For example, "C:\d\a.xml.xml" gives "C:\d\a.xml", and
        /// "C:\d\a.xml" stays the same.
        /// </summary>
        private string TrimDuplicateFileExtensions(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return fileName;

            if (_Extensions == null || !_Extensions.Any())
            {
                return fileName;
            }

            var foundDuplicates = false;
            var desiredExtension = "";
            var name = Path.GetFileName(fileName);

            foreach (var key in _Extensions.Keys)
            {
                if (name.Contains("." + key))
                {
                    foundDuplicates = true;
                    desiredExtension = key;
                    break;
                }
            }

            if (!foundDuplicates)
                return fileName;

            if (string.IsNullOrWhiteSpace(desiredExtension))
                desiredExtension = DefaultExtension;

            string desired = "." + desiredExtension;
            var removedInitial = fileName.Substring(0, fileName.Length - name.Length) + name.Replace(desired, "");
            return removedInitial + desired;
        }
        #endregion

        #region Implement IDispose Interface - Release _Serialization Helper.

        ~BelradorFileHandler()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _Disposed flag makes repeated calls do nothing. Both the explicit and the finalizer
        /// paths drop the reference to the serialization helper.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (_Disposed == false)
            {
                if (isDisposing)
                {
                    // Dispose managed data.
                }
                _SerializationHelper = null;
            }
            _Disposed = true;
        }
        #endregion
    }
}
