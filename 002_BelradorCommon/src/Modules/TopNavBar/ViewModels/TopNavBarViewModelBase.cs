/*
 * Base class for the top nav bar view model: it turns a button map into standard nav items,
 * exposes them through a view sorted by Index, and makes them behave like radio buttons. The
 * constructor steps run in a fixed order: items are added and marked first, last and default, the
 * view is sorted, the default item is selected, and only then are change handlers attached, so the
 * initial selection publishes no event. After that, every item change publishes a selection event
 * for TopNavBarItemSub instances to consume, and then enforces a single selection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Belrador.Common.Modules.TopNavBar.Constants;
using Belrador.Common.Modules.TopNavBar.Events;
using Belrador.Common.Modules.TopNavBar.Interfaces;
using Belrador.Common.Modules.TopNavBar.Models;
using Belrador.MVVM.Models.Base;
using Prism.Events;

namespace Belrador.Common.Modules.TopNavBar.ViewModels
{
    public abstract class TopNavBarViewModelBase : EventAggregatorBindableBase
    {
        #region Constructors

        /// <summary>
        /// With no event aggregator, selection changes are still enforced locally, but nothing is
        /// published.
        /// </summary>
        public TopNavBarViewModelBase()
            : this(null, LayoutConstants.DEFAULT_MAP) { }

        public TopNavBarViewModelBase(EventAggregator eventAggregator)
            : this(eventAggregator, LayoutConstants.DEFAULT_MAP) { }

        public TopNavBarViewModelBase(EventAggregator eventAggregator, IEnumerable<TopNavBarItem> buttons)
            : this(eventAggregator, new TopNavBarMap(buttons)) { }

        public TopNavBarViewModelBase(EventAggregator eventAggregator, TopNavBarMap map)
            : base(eventAggregator)
        {
            AddTopNavBarButtons(map);
            SortCollectionViewByIndex();
            SetDefaultSelectedButton();
            SubscribeToTopNavBarItemChanged();
        }

        #endregion

        #region Properties

        public ICollectionView CollectionView
        {
            get { return _Data.CollectionView; }
        }

        private object _Lock = new object();

        private ObservableCollection<TopNavBarItem> _ThreadSafeCollection
        {
            get
            {
                lock (_Lock)
                {
                    return _Data.Collection;
                }
            }
        }
        /// <summary>
        /// Field initializers run before the constructor body, so this data already exists when
        /// AddTopNavBarButtons runs.
        /// </summary>
        private ITopNavBarData _Data = new TopNavBarData();

        #endregion

        #region Methods

        private void AddTopNavBarButtons(TopNavBarMap map)
        {
            if (map == null)
                return;

            List<TopNavBarItem> navButtons = new List<TopNavBarItem>();

            foreach (TopNavButtonMap buttonMap in map)
                navButtons.Add(TopNavBarItemFactory.CreateStandardButton(buttonMap));

            if (!navButtons.Any())
                return;

            TopNavBarItem firstButton = navButtons.FirstOrDefault();

            if (firstButton == null)
                return;

            // The first item in map order, not the one with the lowest Index, becomes the default
            // selection; with map indices 2, 0, 1, the item with Index 2 starts selected even
            // though the view shows it last. A single-item map makes that item both first and
            // last.
            firstButton.SetIsSelectedByDefault(true);
            firstButton.SetIsFirstButton(true);

            TopNavBarItem lastButton = navButtons.LastOrDefault();

            if (lastButton == null)
                return;

            lastButton.SetIsLastButton(true);

            foreach (TopNavBarItem navButton in navButtons)
                _Data.Collection.Add(navButton);
        }

        private void DeselectAllOtherButtons(TopNavBarItem buttonSelected)
        {
            foreach (TopNavBarItem item in _ThreadSafeCollection)
            {
                if (item == buttonSelected)
                    continue;

                item.IsSelected = false;
            }
        }

        /// <summary>
        /// Trace: with A selected, checking B stores B as the last selected button and clears A;
        /// clearing A re-enters this method, which returns at once because B is still selected.
        /// Unchecking the only selected button leaves none selected, so the last selected button is
        /// checked again and the selection is restored.
        /// </summary>
        private void EnforceRadioButtonBehavior(TopNavBarItem buttonChanged)
        {
            if (buttonChanged.IsSelected == false && GetIsAnyButtonSelected())
                return;

            if (buttonChanged.IsSelected == true)
                _LastSelectedButton = buttonChanged;

            if (GetIsAnyButtonSelected())
                DeselectAllOtherButtons(_LastSelectedButton);

            if (!GetIsAnyButtonSelected())
                _LastSelectedButton.IsSelected = true;
        }

        private bool GetIsAnyButtonSelected()
        {
            return _ThreadSafeCollection.Any(q => q.IsSelected);
        }

        private TopNavBarItem _LastSelectedButton;

        /// <summary>
        /// Runs for every notice from an item, including the CurrentImage notice that follows each
        /// IsSelected change, so each toggle publishes twice and enforces the radio rule twice.
        /// </summary>
        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TopNavBarItem item = sender as TopNavBarItem;

            if (item == null)
                return;

            RaiseTopNavBarItemSelected(item);

            EnforceRadioButtonBehavior(item);
        }

        private void RaiseTopNavBarItemSelected(TopNavBarItem button)
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<TopNavBarItemIsSelectedEvent>().Publish(new TopNavBarItemIsSelectedEventArgs(button.IsSelected, button.Button, button.IsSelectedName));
        }

        private void SetDefaultSelectedButton()
        {
            TopNavBarItem items = _Data.Collection.FirstOrDefault(q => q.IsSelectedByDefault);

            if (items == null)
                items = _Data.Collection.FirstOrDefault();

            if (items == null)
                return;

            items.SetIsSelectedByDefault(true);
            items.IsSelected = true;
            _LastSelectedButton = items;
        }

        private void SortCollectionViewByIndex()
        {
            if (_Data.CollectionView == null)
                return;

            _Data.CollectionView.SortDescriptions.Add(new SortDescription("Index", ListSortDirection.Ascending));
        }

        private void SubscribeToTopNavBarItemChanged()
        {
            foreach (TopNavBarItem item in _Data.Collection)
                item.PropertyChanged += item_PropertyChanged;
        }

        #endregion
    }
}
