/*
 * Backs the top navigation bar: it holds the TopNavBar model built on the shared event aggregator,
 * whose area flags the bar's buttons select.
 */
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace FenbeTia.Modules.TopNavBar.ViewModels
{
    public class TopNavBarViewModel : BelradorViewModelBase
    {
        internal TopNavBarViewModel(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
            TopNavBar = new Models.TopNavBar(eventAggregator);
        }

        public Models.TopNavBar TopNavBar { get; private set; }
    }
}
