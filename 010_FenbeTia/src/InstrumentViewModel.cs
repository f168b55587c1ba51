/*
 * Root view model of the application. It creates the event aggregator that all child view models
 * and models share. Outside the designer it prepares the folders and unicard files, builds the
 * instrument and the core on top of it, and then the navigation and tab view models. It refreshes
 * them and finally publishes the step list preview.
 */
using FenbeTia.Modules.ApplicationStatus.ViewModels;
using FenbeTia.Models.Instruments;
using FenbeTia.Modules.LeftNavBar.ViewModels;
using FenbeTia.Models.Core;
using FenbeTia.Modules.TabControls.ViewModels;
using FenbeTia.Modules.TopNavBar.ViewModels;
using Belrador.MVVM.Modules.StepStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace FenbeTia
{
    public class InstrumentViewModel : BelradorViewModelBase
    {
        public InstrumentViewModel()
            : base(new EventAggregator())
        {
            // In the designer, no directories, hardware or child view models are created, so these
            // properties stay null.
            if (this.IsDesignTime == true) return;
            this.StartNetwork();
        }

        #region Public Properties
        public ApplicationStatusViewModel ApplicationStatusViewModel { get; private set; }

        public LeftNavBarViewModel LeftNavBarViewModel { get; private set; }

        public TabControlViewModel TabControlViewModel { get; private set; }

        public TopNavBarViewModel TopNavBarViewModel { get; private set; }

        #endregion Public Properties

        #region Public Methods

        public void StartNetwork()
        {
            // The folders and unicard files are prepared before Initialize, because the instrument
            // created there runs after them.
            Infrastructure.Directories.Paths.GetPaths("C:\\").CreateDirectories();
            Infrastructure.Directories.Files.GetFiles().InstallUnicards();
            
            this.Initialize();
        }
        #endregion Public Methods

        #region Private Methods

        private void Initialize()
        {
            this.ApplicationStatusViewModel = new ApplicationStatusViewModel(EventAggregator);
            this.TopNavBarViewModel = new TopNavBarViewModel(EventAggregator);
            
            // The core is built from the instrument, so the instrument must exist first.
            Instrument network = InstrumentFactory.Create(EventAggregator);
            Core core = CoreFactory.Create(EventAggregator, network);

            this.TabControlViewModel = new TabControlViewModel(EventAggregator,network, core);
            // This needs TabControlViewModel.TabItems, so it must run after the tab control is
            // created.
            this.LeftNavBarViewModel = new LeftNavBarViewModel(EventAggregator, core, this.TabControlViewModel.TabItems);

            // The tab control is refreshed first, then the instrument, then the core.
            this.TabControlViewModel.Refresh();
            network.Refresh();
            core.Refresh();

            // Publishes the steps last, through the shared aggregator, after every subscriber view
            // model exists.
            this.LoadStepStatusPreview();
        }

        private void LoadStepStatusPreview()
        {
            base
                .EventAggregator.GetEvent<StepItemsAddedEvent>()
                .Publish(new StepItemsAddedEventArgs(
                    FenbeTia.Modules.LXProcess.Process.Steps.LXStepItemFactory.Create()));
        }

        #endregion Private Methods
    }
}
