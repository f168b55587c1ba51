/*
 * Top navigation bar, with one selectable flag per area. All flags are set through the base
 * class's radio-button helper, so selecting one area deselects the others, and every change is
 * published as a TopNavBarEvent, which the tab control and the settings menu follow.
 */
using Belrador.Common.Modules.TopNavBar.Models.Base;
using FenbeTia.Infrastructure.Events;
using Prism.Events;

namespace FenbeTia.Modules.TopNavBar.Models
{
    public sealed class TopNavBar : NavBarBase<TopNavBarEvent, TopNavBarEventArgs, bool>, ITopNavBar
    {
        #region Members

        private bool _IsConditionerSelected;
        private bool _IsMethodSelected;
        private bool _IsSequenceSelected;
        private bool _IsSettingsSelected;
        private bool _IsViewSelected;
        #endregion

        #region Constructors

        internal TopNavBar(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
            this.AddInterfacePropertiesToDictionary(typeof(ITopNavBar));
        }

        #endregion

        #region Properties

        public bool IsConditionerSelected
        {
            get { return this._IsConditionerSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref this._IsConditionerSelected, value); }
        }
        public bool IsMethodSelected
        {
            get { return this._IsMethodSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref this._IsMethodSelected, value); }
        }
        public bool IsSequenceSelected
        {
            get { return this._IsSequenceSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref this._IsSequenceSelected, value); }
        }
        public bool IsSettingsSelected
        {
            get { return this._IsSettingsSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref this._IsSettingsSelected, value); }
        }
        public bool IsViewSelected
        {
            get { return this._IsViewSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref this._IsViewSelected, value); }
        }
        #endregion
    }
}
