/*
 * Root view model of the left navigation bar. It holds the view, sequence, method and settings
 * sub-bars, all sharing one event aggregator. The public parameterless constructor leaves all four
 * null, while the internal one builds them from Core and the tab items.
 */
using Belrador.MVVM.ViewModels.Base;
using FenbeTia.Modules.TabControls.Models;
using Prism.Events;

namespace FenbeTia.Modules.LeftNavBar.ViewModels
{
    public class LeftNavBarViewModel : BelradorViewModelBase
    {
        #region Constructors

        public LeftNavBarViewModel()
            : base()
        {
        }

        #endregion

        #region Properties

        public MethodNavBarViewModel MethodNavBarViewModel
        {
            get;
            private set;
        }

        public SettingsNavBarViewModel SettingsNavBarViewModel
        {
            get;
            private set;
        }


        public SequenceNavBarViewModel SequenceNavBarViewModel
        {
            get;
            private set;
        }

        public ViewNavBarViewModel ViewNavBarViewModel
        {
            get;
            private set;
        }
        #endregion

        #region Methods

        internal LeftNavBarViewModel(EventAggregator eventAggregator, FenbeTia.Models.Core.Core core, ITabItems tabItems)
            : base()
        {
            // The view bar gets the process commands from Core. The sequence bar gets the sequence
            // start command and the sequence view model, the method bar gets the master method
            // view model, and the settings bar gets all tab items.
            ViewNavBarViewModel = new ViewNavBarViewModel(eventAggregator, Modules.LeftNavBar.Models.ViewCommandsFactory.Create(core));

            SequenceNavBarViewModel = new SequenceNavBarViewModel(eventAggregator, core.SequenceProcess.StartCommand, tabItems.SequenceViewModel);

            MethodNavBarViewModel = new MethodNavBarViewModel(eventAggregator, tabItems.MasterMethodViewModel);

            SettingsNavBarViewModel = new SettingsNavBarViewModel(eventAggregator, tabItems);
        }
        #endregion
    }
}
