/*
 * Backs the settings side panel by taking the save-default commands of the configuration,
 * temperature, calibration, override and fixed-position tab view models, so each panel button runs
 * that tab's own command and shows its enabled state. It also builds a SettingsNavBar on the same
 * event aggregator and sets IsSettingsSelected from tab-selection notifications.
 */
using Belrador.Instruments.AutoSamplers.E7650.Models;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using FenbeTia.Infrastructure.Events;
using FenbeTia.Modules.LeftNavBar.Models;
using FenbeTia.Modules.TabControls.Models;
using Prism.Events;

namespace FenbeTia.Modules.LeftNavBar.ViewModels
{
    public class SettingsNavBarViewModel : SubViewModelBase<TabItemSelectedEvent, TabItemSelectedEventArgs>
    {
        private bool _IsSettingsSelected;

        internal SettingsNavBarViewModel(EventAggregator eventAggregator, ITabItems tabItems)
            : base(eventAggregator, true)
        {
            SettingsNavBar = new SettingsNavBar(eventAggregator);

            // All five view models must be present on tabItems, because a null one throws here.
            SaveConfigurationCommand = tabItems.ConfigurationViewModel.SaveDefaultCommand;
            SaveTemperaturesCommand = tabItems.TemperaturesViewModel.SaveDefaultCommand;
            SaveCalibrationCommand = tabItems.UnicardCalibrationViewModel.SaveUnicardCalibrationCommand;
            SaveOverrideCommand = tabItems.OverrideViewModel.SaveDefaultCommand;
            // The cast binds the SaveDefaultCommand declared on
            // IOViewModelBase<FixedPositionsModel>, even if the fixed-positions view model
            // declares its own.
            SaveFixedPositionsCommand = ((IOViewModelBase<FixedPositionsModel>)tabItems.FixedPositionsViewModel).SaveDefaultCommand;
        }

        public bool IsSettingsSelected
        {
            get { return _IsSettingsSelected; }
            private set { SetProperty(ref _IsSettingsSelected, value); }
        }

        public BelradorCommand SaveCalibrationCommand { get; private set; }

        public BelradorCommand SaveConfigurationCommand { get; private set; }

        public BelradorCommand SaveTemperaturesCommand { get; private set; }

        public BelradorCommand SaveOverrideCommand { get; private set; }

        public BelradorCommand SaveFixedPositionsCommand { get; private set; }

        public SettingsNavBar SettingsNavBar { get; private set; }

        protected override void OnChangeCallBack(TabItemSelectedEventArgs e)
        {
            // Only notifications naming IsSettingsSelected are applied, and a false value clears
            // the flag.
            if (e.PropertyName != Prism.Mvvm.PropertySupport.ExtractPropertyName(() => IsSettingsSelected))
                return;

            IsSettingsSelected = e.Value;
        }
    }
}
