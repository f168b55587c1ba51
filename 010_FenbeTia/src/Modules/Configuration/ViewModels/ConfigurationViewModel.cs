/*
 * Editable view model for the instrument configuration. It forwards every setting to a
 * ConfigurationModel. A ConfigurationPub attached to that model relays changes both to the event
 * aggregator and back here, where they mark the configuration as needing a save. The Model setter
 * moves the publisher from the old model to the new one. LoadDefaultFile loads the default
 * configuration file or creates it from defaults, and the tray dictionaries give the choices
 * offered for trays A and B.
 */
using System;
using System.Collections.Generic;
using Belrador.MVVM.ViewModels;
using FenbeTia.Modules.Configuration.Models;

using FenbeTia.Infrastructure.Directories;


using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.MVVM.ViewModels.Base;
using System.Diagnostics;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;

namespace FenbeTia.Modules.Configuration.ViewModels
{
    using Belrador.MVVM.Models;
    using FenbeTia.Infrastructure.Enums;


    public class ConfigurationViewModel : IOViewModelBase<ConfigurationModel>, IConfigurationModel, IFileViewModel<ConfigurationModel>, IRefreshable
    {
        #region Fields

        /// <summary>
        /// Current model; replace it only through Model so the publisher follows it.
        /// </summary>
        private ConfigurationModel _Model;
        /// <summary>
        /// Null until Initialize runs and stays null at design time; the Model setter checks for
        /// that, and Refresh dereferences it.
        /// </summary>
        private ConfigurationPub _Publisher;
        /// <summary>
        /// Tray choice maps from enum value to its name, built once in Initialize.
        /// </summary>
        private Dictionary<TrayOptions, String> _TrayAPairs;
        private Dictionary<TrayOptions, String> _TrayBPairs;

        #endregion

        #region Constructors

        internal ConfigurationViewModel(Prism.Events.EventAggregator eventAggregator = null) : base()
        {
            // Model is set before Initialize creates the publisher, which then starts publishing
            // this first model.
            Model = new ConfigurationModel();

            // At design time the constructor stops here, leaving the publisher and tray maps null.
            if (this.IsDesignTime)
                return;

            Initialize(eventAggregator);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Pass-through properties: setters write straight to Model and raise no PropertyChanged
        /// themselves; notifications come back from the publisher through
        /// Publisher_PropertyChanged.
        /// </summary>
        public ExtensionTypes DefaultMethodExtension
        { get { return Model.DefaultMethodExtension; } set { Model.DefaultMethodExtension = value; } }
        public bool DontTurnOff4way2wayValves
        { get { return Model.DontTurnOff4way2wayValves; } set { Model.DontTurnOff4way2wayValves = value; } }
        public double GCWaitTimeOut
        { get { return Model.GCWaitTimeOut; } set { Model.GCWaitTimeOut = value; } }
        public string InstrumentID
        { get { return Model.InstrumentID; } set { Model.InstrumentID = value; } }
        public bool IsFixedCEnabled
        { get { return Model.IsFixedCEnabled; } set { Model.IsFixedCEnabled = value; } }
        public bool IsFixedDEnabled
        { get { return Model.IsFixedDEnabled; } set { Model.IsFixedDEnabled = value; } }
        public bool IsGC6890or7890
        { get { return Model.IsGC6890or7890; } set { Model.IsGC6890or7890 = value; } }
        public OvenTypes OvenType
        { get { return Model.OvenType; } set { Model.OvenType = value; } }
        public int RunCurrentX
        { get { return Model.RunCurrentX; } set { Model.RunCurrentX = value; } }
        public int RunCurrentY
        { get { return Model.RunCurrentY; } set { Model.RunCurrentY = value; } }
        public TrayOptions TrayA
        { get { return Model.TrayA; } set { Model.TrayA = value; } }
        public Dictionary<TrayOptions, String> TrayAPairs { get { return _TrayAPairs; } }
        public TrayOptions TrayB
        { get { return Model.TrayB; } set { Model.TrayB = value; } }
        public Dictionary<TrayOptions, String> TrayBPairs { get { return _TrayBPairs; } }
        public int ZAxis125ml
        { get { return Model.ZAxis125ml; } set { Model.ZAxis125ml = value; } }
        public int ZAxis1400ml
        { get { return Model.ZAxis1400ml; } set { Model.ZAxis1400ml = value; } }
        public int ZAxis1400mlTov
        { get { return Model.ZAxis1400mlTov; } set { Model.ZAxis1400mlTov = value; } }
        public int ZAxis1400mlTovOven
        { get { return Model.ZAxis1400mlTovOven; } set { Model.ZAxis1400mlTovOven = value; } }
        public int ZAxis20ml
        { get { return Model.ZAxis20ml; } set { Model.ZAxis20ml = value; } }
        public int ZAxis250ml
        { get { return Model.ZAxis250ml; } set { Model.ZAxis250ml = value; } }
        public int ZAxis40ml
        { get { return Model.ZAxis40ml; } set { Model.ZAxis40ml = value; } }
        public int ZAxis50mlHDS
        { get { return Model.ZAxis50mlHDS; } set { Model.ZAxis50mlHDS = value; } }
        public int ZAxis500ml
        { get { return Model.ZAxis500ml; } set { Model.ZAxis500ml = value; } }
        public int ZAxis60ml
        { get { return Model.ZAxis60ml; } set { Model.ZAxis60ml = value; } }
        public int ZAxisF1
        { get { return Model.ZAxisF1; } set { Model.ZAxisF1 = value; } }
        public int ZAxisFixedCD
        { get { return Model.ZAxisFixedCD; } set { Model.ZAxisFixedCD = value; } }
        public int ZAxisNoSample
        { get { return Model.ZAxisNoSample; } set { Model.ZAxisNoSample = value; } }
        public int ZAxisOven
        { get { return Model.ZAxisOven; } set { Model.ZAxisOven = value; } }
        protected override ConfigurationModel Model
        {
            get { return _Model; }

            set
            {
                // Stopping before the swap keeps changes on the old model from being published
                // after it has been replaced; both calls are skipped while there is no publisher.
                if (_Publisher != null)
                    _Publisher.StopPublishing();

                _Model = value;
                if (_Publisher != null)
                    _Publisher.StartPublishing(value);
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Starts publishing the current model; later Model assignments move the publisher.
        /// </summary>
        private void Initialize(Prism.Events.EventAggregator eventAggregator = null)
        {
            _Publisher = new ConfigurationPub(eventAggregator);
            _Publisher.PropertyChanged += Publisher_PropertyChanged;
            _Publisher.StartPublishing(_Model);
            

            // Extension, export format and folder used by the base class's file handling.
            DefaultExtension = "7650LX.Config";
            DefaultSelectedExportFormat = "7650LX.Config";
            DefaultFolder = new Paths("C:\\").Configuration;

            InitializeTrayCollections();
        }
        /// <summary>
        /// Any relayed property change marks the configuration unsaved, clears the saved-at text
        /// and re-raises the change under the same name so bindings to this view model refresh.
        /// </summary>
        private void Publisher_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RequireSave = true;
            FileSavedAt = string.Empty;
            OnPropertyChanged(e.PropertyName);
        }
        /// <summary>
        /// If the default file exists it is loaded; otherwise the model is reset to defaults and
        /// saved, so the next call finds a file. Exceptions are only traced, leaving the model as
        /// it was. BakeOutProcess calls this before taking its snapshot.
        /// </summary>
        public void LoadDefaultFile()
        {
            try
            {

                if (DoesDefaultFileExist())
                {
                    base.LoadDefaultExecute(null);
                }
                else
                {
                    Model.SetDefaultValues();

                    base.SaveDefaultExecute(null);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Pushes every setting through the publisher again; it needs the publisher created by
        /// Initialize.
        /// </summary>
        public void Refresh() { _Publisher.RepublishAll(); }

        public ConfigurationModel ShallowCloneOfUnderLyingModel()
        {
            // Later edits to value-type settings through this view model do not reach the clone;
            // reference-type fields stay shared.
            return Model.ShallowClone();
        }
        /// <summary>
        /// Both maps list every TrayOptions value in Enum.GetValues order, keyed by value with the
        /// enum name as text. None and the fixed C, D and oven positions are left out of both. Tray B
        /// also leaves out FixedPositions, so that value is offered only for tray A.
        /// </summary>
        private void InitializeTrayCollections()
        {
            _TrayAPairs = new Dictionary<TrayOptions, string>();
            _TrayBPairs = new Dictionary<TrayOptions, string>();

            foreach (TrayOptions value in Enum.GetValues(typeof(TrayOptions)))
            {
                switch (value)
                {
                    case TrayOptions.None:
                        continue;
                    case TrayOptions.FixedCPositions:
                        continue;
                    case TrayOptions.FixedDPositions:
                        continue;
                    case TrayOptions.FixedOvenPositions:
                        continue;
                    default:
                        break;
                }

                TrayAPairs.Add(value, value.ToString());
            }

            foreach (TrayOptions value in Enum.GetValues(typeof(TrayOptions)))
            {
                switch (value)
                {
                    case TrayOptions.None:
                        continue;
                    case TrayOptions.FixedPositions:
                        continue;
                    case TrayOptions.FixedCPositions:
                        continue;
                    case TrayOptions.FixedDPositions:
                        continue;
                    case TrayOptions.FixedOvenPositions:
                        continue;
                    default:
                        break;
                }

                TrayBPairs.Add(value, value.ToString());
            }
        }

        #endregion
    }
}
