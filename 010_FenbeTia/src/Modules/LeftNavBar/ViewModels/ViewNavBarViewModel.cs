/*
 * Backs the view side panel: it exposes the view commands passed in, a DiagnosticsToggle built on
 * the same event aggregator, and IsViewSelected, which follows tab-selection notifications.
 */
using Belrador.MVVM.ViewModels.Base;
using FenbeTia.Infrastructure.Events;
using FenbeTia.Modules.LeftNavBar.Models;
using Prism.Events;

namespace FenbeTia.Modules.LeftNavBar.ViewModels
{
    public class ViewNavBarViewModel : SubViewModelBase<TabItemSelectedEvent, TabItemSelectedEventArgs>
    {
        private bool _IsViewSelected;

        internal ViewNavBarViewModel(EventAggregator eventAggregator, IViewCommands viewCommands)
            : base(eventAggregator, true)
        {
            ViewCommands = viewCommands;
            DiagnosticsToggle = new DiagnosticsToggle(eventAggregator);
        }

        public DiagnosticsToggle DiagnosticsToggle { get; private set; }

        public bool IsViewSelected
        {
            get { return _IsViewSelected; }
            private set { SetProperty(ref _IsViewSelected, value); }
        }

        public IViewCommands ViewCommands { get; private set; }

        protected override void OnChangeCallBack(TabItemSelectedEventArgs e)
        {
            // Notifications naming other panels' flags are ignored, and a false value clears this
            // one.
            if (e.PropertyName != Prism.Mvvm.PropertySupport.ExtractPropertyName(() => IsViewSelected))
                return;

            IsViewSelected = e.Value;
        }
    }
}
