/*
 * Method entry of the left navigation bar: it follows TabItemSelectedEvent to show whether the
 * method tab is selected. It exposes the master method view model's load-all and save-all
 * commands.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using FenbeTia.Infrastructure.Events;
using FenbeTia.Modules.Methods.ViewModels;
using Prism.Events;
using Prism.Mvvm;

namespace FenbeTia.Modules.LeftNavBar.ViewModels
{
    public class MethodNavBarViewModel : SubViewModelBase<TabItemSelectedEvent, TabItemSelectedEventArgs>
    {
        #region Members

        private bool _IsMethodSelected;

        #endregion

        #region Constructors

        internal MethodNavBarViewModel(EventAggregator eventAggregator, MasterMethodViewModel methodViewModel )
            : base(eventAggregator, true)
        {
            // These are the master view model's own command objects, so loading and saving here
            // act on all methods.
            LoadCommand = methodViewModel.LoadAllCommand;
            SaveCommand = methodViewModel.SaveAllCommand;
        }

        #endregion

        #region Properties

        public bool IsMethodSelected
        {
            get { return this._IsMethodSelected; }
            private set { this.SetProperty(ref this._IsMethodSelected, value); }
        }

        public BelradorCommand LoadCommand
        {
            get;
            private set;
        }

        public BelradorCommand SaveCommand
        {
            get;
            private set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Ignores tab events for other properties. It sets IsMethodSelected only when the event
        /// names that property, copying the event value.
        /// </summary>
        protected override void OnChangeCallBack(TabItemSelectedEventArgs e)
        {
            if (e.PropertyName != PropertySupport.ExtractPropertyName(() => IsMethodSelected))
                return;

            IsMethodSelected = e.Value;
        }

        #endregion
    }
}
