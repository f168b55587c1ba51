/*
 * Serves as the view model for the run sequence grid. It starts with a model filled by
 * Add100SingleCanItems, exposes the tray options through a filtered collection view, and
 * customises the base class's fill-and-increment, paste and reset steps. Configuration changes
 * arrive through a ConfigurationSub and update the default method extension and the last positions
 * of trays A and B, which bound position increments. Method files are picked with an
 * OpenFileDialog and written into the selected items, whose status then switches between
 * NotStarted and Ready. Export renders a Telerik report over a shallow clone of the model, in the
 * format given as the command parameter, and saves the bytes through a SaveFileDialog.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Modules.Sequence.Enums;
using Belrador.MVVM.Modules.Sequence.ViewModels;
using FenbeTia.Infrastructure.Directories;
using FenbeTia.Infrastructure.Enums;
using FenbeTia.Modules.Configuration.ViewModels;
using FenbeTia.Modules.Sequence.Models;
using Belrador.Common.Extensions.Information;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Windows.Data;
using System.Windows.Forms;
using FenbeTia.Modules.Sequence.Views;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Belrador.MVVM.Modules.ApplicationStatus.Events;

namespace FenbeTia.Modules.Sequence.ViewModels
{
    public class SequenceViewModel : SequenceViewModelBase<SequenceModel, SequenceCollection, SequenceItem> 
    {
        #region Fields

        private ConfigurationSub _ConfigSub;
        private EventAggregator _EventAggregator;
        /// <summary>
        /// Only the options whose IsVisible is true pass through _TrayCollectionView.
        /// </summary>
        private SequenceTrayOptionCollection _TrayOptionCollection;
        private ICollectionView _TrayCollectionView;
        private string _DefaultMethodExtension;
        /// <summary>
        /// Upper bounds for position increments on trays A and B. They are read from configuration
        /// at start and reread on every property change whose name starts with Tray.
        /// </summary>
        private int _TrayALastPosition;
        private int _TrayBLastPosition;

        #endregion Fields

        #region Constructous

        internal SequenceViewModel(EventAggregator eventAggregator = null)
        {
            // At design time nothing is initialised, so the commands, the model and the collection
            // view stay null.
            if (IsDesignTime) return;

            Initalize(eventAggregator);
        }

        #endregion Constructous

        #region Properities

        public ICollectionView TrayCollectionView
        {
            get
            {
                return _TrayCollectionView;
            }
        }

        public BelradorCommand ExportCommand { get; private set; }
        public BelradorCommand MethodNameCommand { get; private set; }

        public string DefaultMethodExtension
        {
            get { return _DefaultMethodExtension; }
            private set { SetProperty(ref _DefaultMethodExtension, value); }
        }

        #endregion Properities

        #region Overrides

        protected override SequenceItem BlankItemModel()
        {
            return new SequenceItem()
            {
                Status = SequenceStatus.NotStarted,
                MethodName = string.Empty,
                IsEnabled = true
            };
        }

        /// <summary>
        /// Fill and increment also needs the first cached item to sit on a real tray other than F;
        /// F has no case in IncrementItem either.
        /// </summary>
        protected override bool FillAndIncrementCanExecute(object arg)
        {
            return base.FillAndIncrementCanExecute(arg) && CachedItems[0].Tray != TrayTypes.None &&
                CachedItems[0].Tray != TrayTypes.F;
        }

        protected override void IncrementItem(SequenceItem item, int count)
        {
            // The first cached item's tray chooses the last valid position: 16 for T, 9 for C and
            // D, and the configured values for A and B. None and any tray not listed, such as
            // O, leave the item unchanged.
            switch (CachedItems[0].Tray)
            {
                case TrayTypes.None:
                    break;

                case TrayTypes.T:
                    IncrementPosition(item, count, 16);
                    break;

                case TrayTypes.A:
                    IncrementPosition(item, count, _TrayALastPosition);
                    break;

                case TrayTypes.B:
                    IncrementPosition(item, count, _TrayBLastPosition);
                    break;

                case TrayTypes.C:
                    IncrementPosition(item, count, 9);
                    break;

                case TrayTypes.D:
                    IncrementPosition(item, count, 9);
                    break;
            }
        }

        /// <summary>
        /// Only numeric positions are handled. The item first receives a full copy of the cached
        /// item, and then its position is replaced with the result of DetermineNextPosition,
        /// computed from count, the cached position and the last valid position. A non-numeric
        /// position leaves the item untouched, not even pasted.
        /// </summary>
        private void IncrementPosition(SequenceItem item, int count, int lastValidPosition)
        {
            if (CachedItems[0].Position.IsNumeric())
            {
                PasteItem(item);
                item.Position = DetermineNextPosition(count, CachedItems[0].Position, lastValidPosition);
            }
        }

        protected override void NewExecute(object arg)
        {
            Model.Collection.Clear();
            Model.Collection.Add100SingleCanItems();
        }

        /// <summary>
        /// Copies every field from the first cached item but always enables the copy and clears its
        /// error. Status becomes Ready only when a non-empty method name is copied; otherwise the
        /// item keeps its current status.
        /// </summary>
        protected override void PasteItem(SequenceItem item)
        {
            item.ID = CachedItems[0].ID;
            item.MethodName = CachedItems[0].MethodName;
            item.Name = CachedItems[0].Name;
            item.Position = CachedItems[0].Position;
            item.SequenceID = CachedItems[0].SequenceID;
            item.Tray = CachedItems[0].Tray;
            item.Warnings = CachedItems[0].Warnings;
            item.IsEnabled = true;
            item.Error = string.Empty;

            if (!string.IsNullOrEmpty(CachedItems[0].MethodName))
                item.Status = SequenceStatus.Ready;
        }

        /// <summary>
        /// Reset clears only the inject time; all other fields stay as they are.
        /// </summary>
        protected override void ResetItem(SequenceItem item)
        {
            item.InjectTime = null;
        }

        #endregion Overrides

        #region Event Handlers

        private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name is extracted from the lambda, so renaming DefaultMethodExtension keeps this
            // comparison in step.
            if (e.PropertyName ==
                PropertySupport.ExtractPropertyName<ExtensionTypes>(() => _ConfigSub.DefaultMethodExtension))
            {
                this.DefaultMethodExtension = _ConfigSub.DefaultMethodExtension.GetDisplayName();
            }

            // Any change prefixed with Tray rereads both last positions, not only the one that
            // changed.
            if (e.PropertyName.StartsWith("Tray"))
            {
                _TrayALastPosition = _ConfigSub.GetTrayALastPosition;
                _TrayBLastPosition = _ConfigSub.GetTrayBLastPosition;
            }
        }

        /// <summary>
        /// Refresh re-runs CustomerFilter, so an IsVisible change on a tray option shows or hides
        /// that tray in the view.
        /// </summary>
        private void TrayOptionCollection_CollectionItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _TrayCollectionView.Refresh();
        }

        /// <summary>
        /// Only busy events tagged SequenceProcess update IsRunInProgress, which the export
        /// command's can-execute test reads.
        /// </summary>
        private void OnIsBusyChangedCallBack(IsBusyChangedEventArgs e) 
        {
            if (e.Filter == "SequenceProcess")
                IsRunInProgress = e.Value;
        }

        protected override void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

        }

        protected override void OnCollectionItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SequenceItem current = sender as SequenceItem;

            if (current == null)
                return;

            // Any non-empty name, even one of only whitespace, sets the item to Ready. A null or
            // empty name sets it to NotStarted. Both happen regardless of the item's current
            // status.
            if (e.PropertyName == "MethodName")
            {
                if (!string.IsNullOrEmpty(current.MethodName) ||
                    !string.IsNullOrWhiteSpace(current.MethodName))
                {
                    current.Status = SequenceStatus.Ready;
                }
                else
                {
                    current.Status = SequenceStatus.NotStarted;
                }
            }
        }

        protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }
        #endregion Event Handlers



        #region Helpers

        /// <summary>
        /// Hides tray options whose IsVisible is false; every item in the view is expected to be a
        /// SequenceTrayOption.
        /// </summary>
        private bool CustomerFilter(object item)
        {
            SequenceTrayOption stuff = item as SequenceTrayOption;

            return stuff.IsVisible;
        }

        /// <summary>
        /// Only selected items that are NotStarted or Ready take the result. Confirming the dialog
        /// writes the chosen full path into them. Cancelling clears their method names, and
        /// OnCollectionItemPropertyChanged turns that into NotStarted when the change is reported
        /// to it.
        /// </summary>
        private void MethodNameExecute(object obj)
        {
            OpenFileDialog openFileDialog = GenerateFileDialog();

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (SequenceItem current in SelectedItems)
                {
                    if ((current.Status == SequenceStatus.NotStarted) ||
                        (current.Status == SequenceStatus.Ready))
                        current.MethodName = openFileDialog.FileName;
                }
            }
            else
            {
                foreach (SequenceItem current in SelectedItems)
                {
                    if ((current.Status == SequenceStatus.NotStarted) ||
                        (current.Status == SequenceStatus.Ready))
                        current.MethodName = string.Empty;
                }
            }
        }

        /// <summary>
        /// With extension ext, the filter reads "ext files (*.ext)|*.ext|All files (*.*)|*.*", so
        /// the configured type is listed first. The dialog opens in the Methods folder from Paths.
        /// </summary>
        private OpenFileDialog GenerateFileDialog()
        {
            return new OpenFileDialog
            {
                DefaultExt = DefaultMethodExtension,
                Filter = string.Format(
                "{1} files (*.{0})|*.{0}|All files (*.*)|*.*",
                DefaultMethodExtension, DefaultMethodExtension),
                FilterIndex = 1,
                InitialDirectory = Paths.GetPaths("C:\\").Methods
            };
        }

        /// <summary>
        /// The filter is set on the default view of the tray collection right after the view is
        /// obtained. The initial extension and last positions are read after subscribing, so a
        /// change that arrives later is still applied.
        /// </summary>
        private void Initalize(EventAggregator eventAggregator = null)
        {
            _EventAggregator = eventAggregator;

            this.DefaultExtension = "7650LX" + ".Seq";
            this.DefaultSelectedExportFormat = "7650LX" + ".Seq";

            this.DefaultFolder = Paths.GetPaths("C:\\").Sequences;


            Model = new SequenceModel();
            Model.Collection.Add100SingleCanItems();

            // The tray collection builds its own ConfigurationSub on the same aggregator, separate
            // from _ConfigSub below.
            _TrayOptionCollection = new SequenceTrayOptionCollection(eventAggregator);
            _TrayOptionCollection.CollectionItemPropertyChanged += TrayOptionCollection_CollectionItemPropertyChanged;
            _TrayCollectionView = CollectionViewSource.GetDefaultView(_TrayOptionCollection);
            _TrayCollectionView.Filter = CustomerFilter;

            _ConfigSub = new ConfigurationSub(eventAggregator);
            _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;
            DefaultMethodExtension = _ConfigSub.DefaultMethodExtension.GetDisplayName();
            _TrayALastPosition = _ConfigSub.GetTrayALastPosition;
            _TrayBLastPosition = _ConfigSub.GetTrayBLastPosition;

            // Export is blocked while a sequence run is in progress; the method command has no
            // can-execute test.
            ExportCommand = new BelradorCommand(ExportExecute, parameter => !this.IsRunInProgress, true);
            MethodNameCommand = new BelradorCommand(MethodNameExecute, true);


            // Without an aggregator no busy events arrive, so IsRunInProgress is never set from
            // here.
            if (_EventAggregator != null)
                _EventAggregator.GetEvent<IsBusyChangedEvent>().Subscribe(OnIsBusyChangedCallBack);
        }

        /// <summary>
        /// The command parameter names the export format, such as pdf or xls, and must not be null
        /// because ToString is called on it.
        /// </summary>
        private void ExportExecute(object parameter)
        {
            Save(parameter.ToString(), GenerateReport());
        }

        /// <summary>
        /// The report is named with a minute-resolution timestamp, and its data source parameter
        /// obj receives ShallowClone of the model.
        /// </summary>
        private InstanceReportSource GenerateReport()
        {
            InstanceReportSource instance = new InstanceReportSource();
            SequenceReport report = new SequenceReport();
            report.DocumentName = DateTime.Now.ToString("yyyyMMddHHmm");
            report.objectDataSource1.Parameters["obj"].Value = this.Model.ShallowClone();

            instance.ReportDocument = report;

            return instance;
        }

        /// <summary>
        /// The report is rendered before the dialog appears, using the upper-case format name. The
        /// bytes are written only if the user confirms the dialog.
        /// </summary>
        private void Save(string extension, InstanceReportSource report)
        {
            string fileExtension = extension.ToLower();
            ReportProcessor processor = new ReportProcessor();
            RenderingResult result =
               processor.RenderReport(fileExtension.ToUpper(), report, null);

            SaveFileDialog saveFile = new SaveFileDialog();

            saveFile.DefaultExt =
               string.Format("*.{0}", fileExtension);

            if (fileExtension == "pdf")
                saveFile.Filter =
                    string.Format("Adobe PDF Document (*.{0})|*.{0}", fileExtension);

            // The filter ends up with the Excel description for xls and the PDF description, with
            // the given extension, for any other format.
            if (fileExtension == "xls")
                saveFile.Filter =
                    string.Format("Excel Document (*.{0})|*.{0}", fileExtension);
            else
                saveFile.Filter =
                    string.Format("Adobe PDF Document (*.{0})|*.{0}", fileExtension);

            saveFile.FileName =
                result.DocumentName + "." + result.Extension;
            saveFile.InitialDirectory =
                this.DefaultFolder;

            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                // Disposing the BinaryWriter also closes the stream returned by OpenFile.
                using (BinaryWriter writer = new BinaryWriter(saveFile.OpenFile()))
                {
                    writer.Write(result.DocumentBytes);
                }
            }
        }

        #endregion Helpers

    }
}
