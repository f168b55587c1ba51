/*
 * Builds and owns the view models behind the settings tabs, wiring them to one shared event
 * aggregator and instrument. The internal constructor creates each view model and loads its
 * default file where one exists. It takes the sequence view model from the core rather than
 * creating one, and gives the fixed-positions view model the configuration after it has loaded.
 * From then on it listens for configuration changes and sends a fresh copy whenever a tray, oven
 * or fixed-slot setting changes. Dispose removes that listener.
 */
namespace FenbeTia.Modules.TabControls.Models
{
    using System.ComponentModel;

    using FenbeTia.Modules.Configuration.ViewModels;
    using FenbeTia.Modules.Methods.ViewModels;
    using FenbeTia.Modules.Override.ViewModels;
    using FenbeTia.Modules.Sequence.ViewModels;
    using FenbeTia.Modules.Display.ViewModels;
    using FenbeTia.Modules.Temperatures.ViewModels;
    using FenbeTia.Modules.UnicardCalibration.ViewModels;

    using Prism.Events;

    using FenbeTia.Models.Core;
    using FenbeTia.Models.Instruments;

    using Belrador.Instruments.AutoSamplers.E7650.ViewModels;

    public sealed class TabItems : Prism.Mvvm.BindableBase, ITabItems, System.IDisposable
    {
        /// <summary>
        /// Its IsBusy flag suppresses the configuration-change handler; only the internal
        /// constructor connects it to the event aggregator.
        /// </summary>
        private Belrador.MVVM.Modules.ApplicationStatus.ViewModels.IsBusyViewModel _IsBusyViewModel;

        /// <summary>
        /// Creates view models without an event aggregator, loads no files and adds no
        /// configuration listener; the configuration and sequence view models receive null.
        /// </summary>
        public TabItems()
        {
            _IsBusyViewModel = new Belrador.MVVM.Modules.ApplicationStatus.ViewModels.IsBusyViewModel();

            ConfigurationViewModel = new ConfigurationViewModel(null);
            MasterMethodViewModel = new MasterMethodViewModel();
            OverrideViewModel = new OverrideViewModel();
            SequenceViewModel = new SequenceViewModel(null);
            TabDisplayViewModel = new TabDisplayViewModel();
            TemperaturesViewModel = new TemperaturesViewModel();
            UnicardCalibrationViewModel = new UnicardCalibrationViewModel();
            FixedPositionsViewModel = new FixedPositionsViewModel();
        }

        // This constructor is used to create classes, so that Concrete classes are not available outside this project 
        internal TabItems(
            EventAggregator     eventAggregator, 
            Instrument          instrument, 
            Core                core)
        {
            _IsBusyViewModel = new Belrador.MVVM.Modules.ApplicationStatus.ViewModels.IsBusyViewModel(eventAggregator);

            OverrideViewModel = new OverrideViewModel();
            OverrideViewModel.LoadDefaultFile();

            MasterMethodViewModel = new MasterMethodViewModel(eventAggregator);
            MasterMethodViewModel.LoadDefaultFile();

            TemperaturesViewModel = new TemperaturesViewModel();
            TemperaturesViewModel.LoadDefaultFile();

            TabDisplayViewModel = new TabDisplayViewModel(eventAggregator, instrument);

            // Taken from the core, so this tab set and the core share one sequence view model
            // instance.
            SequenceViewModel = core.SequenceViewModel;

            UnicardCalibrationViewModel = new UnicardCalibrationViewModel(eventAggregator, instrument);
            
            ConfigurationViewModel = new ConfigurationViewModel(eventAggregator);
            ConfigurationViewModel.LoadDefaultFile();

            FixedPositionsViewModel = new FixedPositionsViewModel(eventAggregator, instrument.Robot);
            FixedPositionsViewModel.LoadDefaultFile();
            // Configuration must be loaded first so the fixed-positions view model starts from the
            // saved configuration rather than an unloaded one.
            FixedPositionsViewModel.SetConfig(ConfigurationViewModel.ShallowCloneOfUnderLyingModel());

            // Subscribing last means property changes raised while the files above load do not
            // reach the handler; instrument and core must be non-null or the constructor throws
            // NullReferenceException before this point.
            SubscribeToEvents();
        }

        private void ConfigurationViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes that arrive while the shared busy flag is set are dropped, and nothing
            // replays them once the flag clears.
            if (_IsBusyViewModel.IsBusy) return;

            // Only these five property names cause a new copy; any other configuration change
            // leaves FixedPositionsViewModel's current copy in place. Names are compared as
            // strings, so renaming one of these configuration properties stops it triggering here.
            if (e.PropertyName == "TrayA" || e.PropertyName == "TrayB" || e.PropertyName == "OvenType" || e.PropertyName == "IsFixedCEnabled" || e.PropertyName == "IsFixedDEnabled")
                FixedPositionsViewModel.SetConfig(ConfigurationViewModel.ShallowCloneOfUnderLyingModel());
        }

        private void SubscribeToEvents()
        {
            ConfigurationViewModel.PropertyChanged += ConfigurationViewModel_PropertyChanged;
        }
        private void UnsubscribeFromEvents()
        {
            ConfigurationViewModel.PropertyChanged -= ConfigurationViewModel_PropertyChanged;
        }

        public ConfigurationViewModel       ConfigurationViewModel      { get; private set; }
        public MasterMethodViewModel        MasterMethodViewModel       { get; private set; }
        public OverrideViewModel            OverrideViewModel           { get; private set; }
        public SequenceViewModel            SequenceViewModel           { get; private set; }
        public TabDisplayViewModel                TabDisplayViewModel         { get; private set; }
        public TemperaturesViewModel        TemperaturesViewModel       { get; private set; }
        public UnicardCalibrationViewModel  UnicardCalibrationViewModel { get; private set; }
        public FixedPositionsViewModel      FixedPositionsViewModel     { get; private set; }

        ~TabItems()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private bool _Disposed;
        /// <summary>
        /// Repeat calls return at once. When the finalizer calls this, disposing is false, so the
        /// handler is left attached and only the flag is set.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (_Disposed) return;

            if (disposing)
            {
                UnsubscribeFromEvents();
            }
            _Disposed = true;
        }
    }

    internal static class TabItemsFactory
    {
        internal static TabItems Create(EventAggregator eventAggregator, Instrument instrument, Core core)
        {
            return new TabItems(eventAggregator, instrument, core);
        }
    }

}
