/*
 * Tracks the selection state of one nav bar button through the event aggregator rather than
 * through the item itself. It subscribes on a background thread to the item-selected event and
 * copies the event's value only when both the button kind and the property name match its own. Its
 * change notice is raised under IsSelectedName rather than "IsSelected", so an owner that forwards
 * the notice can refresh a property of that name.
 */
using Belrador.Common.Modules.TopNavBar.Enums;
using Belrador.Common.Modules.TopNavBar.Events;
using Belrador.Common.Modules.TopNavBar.Models;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Common.Modules.TopNavBar.ViewModels
{
    public sealed class TopNavBarItemSub : SubViewModelBase<TopNavBarItemIsSelectedEvent, TopNavBarItemIsSelectedEventArgs>
    {
        #region Constructors

        public TopNavBarItemSub()
            : this(null, new TopNavButtonMap()) { }
      
        public TopNavBarItemSub(EventAggregator eventAggregator, TopNavButtonMap buttonMap)
            : this(eventAggregator, buttonMap.Button, buttonMap.Name) { }

        public TopNavBarItemSub(EventAggregator eventAggregator, TopNavButton button, string isSelectedName)
            : base(eventAggregator, false)
        {         
            Button = button;
            IsSelectedName = isSelectedName;
            SubscribeToEventAggregator(ThreadOption.BackgroundThread);
        }
        #endregion

        #region Properties

        public TopNavButton Button { get; private set; }

        public bool IsSelected
        {
            get { return _IsSelected; }
            // The notice is raised under the name IsSelectedName; with the parameterless
            // constructor, that name is "None".
            private set { SetProperty(ref _IsSelected, value, IsSelectedName); }
        }
        private bool _IsSelected;

        public string IsSelectedName { get; private set; }
        #endregion

        #region Event Callbacks

        protected override void OnChangeCallBack(TopNavBarItemIsSelectedEventArgs e)
        {
            if (!Equals(e.Filter, Button))
                return;

            if (!Equals(e.PropertyName, IsSelectedName))
                return;

            IsSelected = e.Value;
        }

        #endregion
    }
}
