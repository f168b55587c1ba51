/*
 * Gives a view model one boolean per nav bar button, looked up by name. The map constructor builds
 * a TopNavBarItemSub for each entry, keyed by the entry's Name, and forwards each sub's change
 * notice under that name. A derived property whose name equals a button's Name can therefore just
 * return GetIsSelected() and refresh whenever that button's selection changes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Belrador.Common.Modules.TopNavBar.Models;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Common.Modules.TopNavBar.ViewModels
{
    public abstract class TopNavBarSubBase :  BelradorViewModelBase
    {
        private ReadOnlyDictionary<string, TopNavBarItemSub> _TopNavBarItemsByName;

        #region Constructors

        public TopNavBarSubBase()
        {
            _TopNavBarItemsByName = new ReadOnlyDictionary<string, TopNavBarItemSub>(new Dictionary<string, TopNavBarItemSub>());
        }

        public TopNavBarSubBase(EventAggregator eventAggregator, IEnumerable<TopNavBarItem> buttons)
            : this(eventAggregator, new TopNavBarMap(buttons)) { }

        public TopNavBarSubBase(EventAggregator eventAggregator, TopNavBarMap map)
            : base(eventAggregator)
        {         
            LoadDictionary(map);
            SubscribeToTopNavBarItemPropertyChanged();
        }
        #endregion

        #region Methods

        /// <summary>
        /// CallerMemberName fills name with the calling property's name; for example, a property
        /// named IsHomeSelected returns the Home sub's state when the map entry's Name is
        /// IsHomeSelected. Unknown names, and an empty or unset dictionary, give false.
        /// </summary>
        public bool GetIsSelected([CallerMemberName] string name = null)
        {
            if (_TopNavBarItemsByName == null || !_TopNavBarItemsByName.Any())
                return false;

            if (!_TopNavBarItemsByName.ContainsKey(name))
                return false;

            return _TopNavBarItemsByName[name].IsSelected;
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        private void LoadDictionary(TopNavBarMap map)
        {
            if (map == null)
                return;

            Dictionary<string, TopNavBarItemSub> dictionary = new Dictionary<string, TopNavBarItemSub>();

            foreach (TopNavButtonMap buttonMap in map)
                dictionary.Add(buttonMap.Name, new TopNavBarItemSub(EventAggregator, buttonMap));

            _TopNavBarItemsByName = new ReadOnlyDictionary<string, TopNavBarItemSub>(dictionary);
        }
        
        private void SubscribeToTopNavBarItemPropertyChanged()
        {
            if (_TopNavBarItemsByName == null)
                return;

            foreach (TopNavBarItemSub sub in _TopNavBarItemsByName.Values)
                sub.PropertyChanged += Item_PropertyChanged;
        }
        #endregion
    }
}
