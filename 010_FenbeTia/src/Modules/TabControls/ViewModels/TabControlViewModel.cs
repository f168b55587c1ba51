/*
 * Top-level view model for the tab area. The internal constructor creates the tab control and,
 * through the factory, the loaded set of tab view models. Refresh reaches only the configuration
 * view model.
 */
namespace FenbeTia.Modules.TabControls.ViewModels
{
    using FenbeTia.Models.Core;
    using FenbeTia.Models.Instruments;
    using FenbeTia.Modules.TabControls.Models;

    using Belrador.MVVM.Models;
    using Belrador.MVVM.ViewModels.Base;

    using Prism.Events;

    public class TabControlViewModel : BelradorViewModelBase, IRefreshable
    {
        public TabControlViewModel()
        {
        }

        // This constructor is used to create classes, so that Concrete classes are not available outside this project 
        internal TabControlViewModel(EventAggregator eventAggregator, Instrument instrument, Core core) : base(eventAggregator)
        {
            TabControl = new TabControl(eventAggregator);

            TabItems = TabItemsFactory.Create(eventAggregator, instrument, core);
        }

        public TabControl TabControl { get; private set; }
        public ITabItems TabItems { get; private set; }

        /// <summary>
        /// Requires the internal constructor; after the parameterless one TabItems is null and this
        /// throws NullReferenceException.
        /// </summary>
        public void Refresh()
        {
            TabItems.ConfigurationViewModel.Refresh();
        }         
    }
}
