using Belrador.Common.Modules.LeftNavBar.Events;
using Belrador.Common.Modules.LeftNavBar.Models;
using Belrador.MVVM.Models.Base;
using Prism.Events;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Belrador.Common.Modules.TopNavBar.Enums;

namespace Belrador.Common.Modules.LeftNavBar.ViewModels
{
    public abstract class LeftNavBarViewModelBase : EventAggregatorBindableBase
    {
        #region Backing Fields

        private ILeftNavBarData _Data = new LeftNavBarData();
        private ReadOnlyDictionary<TopNavButton, LeftNavBarItem> _LastSelectedButtonByGroup;
        private object _Lock = new object();

        #endregion Backing Fields

        #region Constructors

        public LeftNavBarViewModelBase() : this(null, new LeftNavBarMap())
        {

        }
        public LeftNavBarViewModelBase(EventAggregator eventAggregator, LeftNavBarMap map) : base(eventAggregator)
        {
            AddLeftNavBarButtons(map);
            SortCollectionViewByIndex();
            SetDefaultSelectedButton();
            SubscribeToTopNavBarItemChanged();
        }

        #endregion Constructors

        #region Accessor Methods

        /// <summary>
        /// Gets a collection view for the <see cref="LeftNavBarItem"/> to iterate over.
        /// </summary>
        public ICollectionView CollectionView
        {
            get
            {
                return _Data.CollectionView;
            }
        }

        #endregion Accessor Methods

        #region Private Methods

        /// <summary>
        /// Creates a read-only dictionary object containing the last selected button from each button group.
        /// </summary>
        /// <returns>The newly created readonly dictionary.</returns>
        private ReadOnlyDictionary<TopNavButton, LeftNavBarItem> CreateLastSelectedButtonByGroupDictionary()
        {
            Dictionary<TopNavButton, LeftNavBarItem> newDictionary = new Dictionary<TopNavButton, LeftNavBarItem>();

            IEnumerable<IGrouping<TopNavButton, LeftNavBarItem>> groups = _ThreadSafeCollection?.GroupBy(q => q.Group);

            if (groups == null)
                return new ReadOnlyDictionary<TopNavButton, LeftNavBarItem>(newDictionary);

            foreach (IGrouping<TopNavButton, LeftNavBarItem> group in groups)
                newDictionary.Add(group.Key, group.FirstOrDefault(q => q.IsSelectedByDefault));

            return new ReadOnlyDictionary<TopNavButton, LeftNavBarItem>(newDictionary);
        }

        /// <summary>
        /// Sets the button to be selected by default for each button group.
        /// </summary>
        private void SetButtonGroupProperties()
        {
            if (_ThreadSafeCollection == null)
                return;

            IEnumerable<IGrouping<TopNavButton, LeftNavBarItem>> groups = _ThreadSafeCollection?.GroupBy(q => q.Group);

            if (groups == null)
                return;

            foreach (IGrouping<TopNavButton, LeftNavBarItem> group in groups)
            {
                int topIndex = group.Min(q => q.Index);

                LeftNavBarItem button = group.FirstOrDefault(q => q.Index == topIndex);
                if (button == null)
                    button = group.FirstOrDefault();

                if (button == null)
                    continue;

                button.SetIsSelectedByDefault(true);
            }
        }

        /// <summary>
        /// Gets the collection of <see cref="LeftNavBarItem"/> owned by this view model in a thread safe manner.
        /// </summary>
        private ObservableCollection<LeftNavBarItem> _ThreadSafeCollection
        {
            get
            {
                lock (_Lock)
                    return _Data.Collection;
            }
        }


        /// <summary>
        /// Adds the buttons from the given map to the owned <see cref="LeftNavBarData"/>.
        /// </summary>
        /// <param name="map">The <see cref="LeftNavBarMap"/> to use for defining the buttons.</param>
        private void AddLeftNavBarButtons(LeftNavBarMap map)
        {
            if (map == null)
                return;

            foreach (LeftNavBarItem buttonParameters in map)
                _Data.Collection.Add(buttonParameters);
        }

        /// <summary>
        /// Deselects all buttons not equal to the given button.
        /// </summary>
        /// <param name="buttonSelected">The button to keep selected.</param>
        private void DeselectAllOtherButtons(LeftNavBarItem buttonSelected)
        {
            foreach (LeftNavBarItem button in _ThreadSafeCollection)
            {
                if (button == buttonSelected)
                    continue;

                button.IsSelected = false;
            }
        }

        private void EnforceRadioButtonBehavior(LeftNavBarItem buttonChanged)
        {
        }

        /// <summary>
        /// Gets whether or not any button in the group is selected.
        /// </summary>
        /// <param name="group">The group to check for any selected buttons.</param>
        /// <returns>True if any button is selected; else false.</returns>
        private bool GetIsAnyButtonSelectedForGroup(TopNavButton group)
        {
            return true;
        }

        /// <summary>
        /// Handles the <see cref="INotifyPropertyChanged.PropertyChanged"/> event for the buttons owned by this class.
        /// </summary>
        /// <param name="sender">The <see cref="LeftNavBarItem"/> that the event belongs to.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> for the event.</param>
        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LeftNavBarItem button = sender as LeftNavBarItem;
            if (button == null)
                return;

            if (button.CanToggle == false)
                return;

            RaiseLeftNavBarItemSelected(button);
            EnforceRadioButtonBehavior(button);
        }

        /// <summary>
        /// Raises the <see cref="LeftNavBarItemIsSelectedEvent"/> using the owned <see cref="IEventAggregator"/>.
        /// </summary>
        /// <param name="button">The button to set as the notifier for the event.</param>
        private void RaiseLeftNavBarItemSelected(LeftNavBarItem button)
        {
            if (EventAggregator == null)
                return;

            EventAggregator.GetEvent<LeftNavBarItemIsSelectedEvent>().Publish(new LeftNavBarItemIsSelectedEventArgs(button.IsSelected, button.NameOfIsSelected));
        }

        /// <summary>
        /// Sets the default selected button to what was given in the constructor, or if nothing was given then to the first found button.
        /// </summary>
        private void SetDefaultSelectedButton()
        {
            LeftNavBarItem firstButton = _Data.Collection.FirstOrDefault(q => q.IsSelectedByDefault);
            if (firstButton == null)
                firstButton = _Data.Collection.FirstOrDefault();

            if (firstButton == null)
                return;

            firstButton.SetIsSelectedByDefault(true);
            firstButton.IsSelected = true;
        }

        /// <summary>
        /// Sort the collection view by index.
        /// </summary>
        private void SortCollectionViewByIndex()
        {
            if (_Data.CollectionView == null)
                return;

            _Data.CollectionView.SortDescriptions.Add(new SortDescription("Index", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Subscribes to each <see cref="LeftNavBarItem"/> changed event to enforce the radio button behavior.
        /// </summary>
        private void SubscribeToTopNavBarItemChanged()
        {
            foreach (LeftNavBarItem item in _Data.Collection)
                item.PropertyChanged += item_PropertyChanged;
        }

        #endregion Private Methods
    }
}
