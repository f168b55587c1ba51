using Belrador.Common.Modules.LeftNavBar.Enums;
using Belrador.MVVM.Commands;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Belrador.Common.Modules.TopNavBar.Enums;

namespace Belrador.Common.Modules.LeftNavBar.Models
{
    public sealed class LeftNavBarItem : BindableBase, ILeftNavBarItem
    {
        #region Backing Fields

        private LeftNavButton _Button;
        private ObservableCollection<LeftNavBarItem> _SubItems;
        private ICollectionView _SubItemsView;
        private BelradorCommand _Command;
        private object _CommandParameter;
        private TopNavButton _Group;
        private string _Header;
        private int _Index;
        private bool _IsSelected;
        private bool _IsSelectedByDefault;
        private bool _IsVisible;
        private string _NameOfIsSelected;
        private string _NameOfLeftNavItemSelectedVisibility;
        private string _NameOfTopNavItemSelectedVisibility;
        private object _Lock = new object();

        #endregion Backing Fields

        #region Constructors

        /// <summary>
        /// Creates a <see cref="LeftNavBarItem"/> with the given parameters.
        /// </summary>
        /// <param name="parameters">The parameters for the new <see cref="LeftNavBarItem"/>.</param>
        public LeftNavBarItem(LeftNavBarItemParameters parameters)
        {
            Button = parameters.Button;
            SubItems = CreateSubItems(parameters.SubItems);
            SubItemsView = CollectionViewSource.GetDefaultView(SubItems);
            SortSubItemsViewByIndex();
            Command = parameters.Command;
            CommandParameter = parameters.CommandParameter;
            Header = parameters.Header;
            Group = parameters.Group;
            Index = parameters.Index;
            NameOfIsSelected = parameters.NameOfIsSelected;
        }

        #endregion Constructors

        #region Accessor Methods

        /// <summary>
        /// Gets the type of button.
        /// </summary>
        public LeftNavButton Button
        {
            get
            {
                return _Button;
            }
            private set
            {
                _Button = value;
            }
        }

        /// <summary>
        /// Gets whether or not this button can be toggled.
        /// </summary>
        public bool CanToggle
        {
            get
            {
                if (Button == LeftNavButton.Navigation)
                    return true;
                else if (Button == LeftNavButton.ViewToggle)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Gets the command to execute when the button is pressed.
        /// </summary>
        public BelradorCommand Command
        {
            get
            {
                return _Command;
            }
            private set
            {
                _Command = value;
            }
        }

        /// <summary>
        /// Gets the parameter to send to the command when the button is pressed.
        /// </summary>
        public object CommandParameter
        {
            get
            {
                return _CommandParameter;
            }
            private set
            {
                _CommandParameter = value;
            }
        }

        /// <summary>
        /// Gets the Top Nav Bar button that this belongs with.
        /// </summary>
        public TopNavButton Group
        {
            get
            {
                return _Group;
            }
            private set
            {
                _Group = value;
            }
        }

        /// <summary>
        /// Gets the displayed text for this button.
        /// </summary>
        public string Header
        {
            get
            {
                return _Header;
            }
            private set
            {
                _Header = value;
            }
        }

        /// <summary>
        /// Gets the index of this button to determine its order.
        /// </summary>
        public int Index
        {
            get
            {
                return _Index;
            }
            private set
            {
                _Index = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not this button is the selected button.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                SetProperty(ref _IsSelected, value);
            }
        }

        /// <summary>
        /// Gets whether or not this button should be selected by default.
        /// </summary>
        public bool IsSelectedByDefault
        {
            get
            {
                return _IsSelectedByDefault;
            }
            private set
            {
                _IsSelectedByDefault = value;
            }
        }

        /// <summary>
        /// Gets whether or not this button is visible.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _IsVisible;
            }
            private set
            {
                SetProperty(ref _IsVisible, value);
            }
        }

        /// <summary>
        /// Gets the name of the <see cref="IsSelected"/> property.
        /// </summary>
        public string NameOfIsSelected
        {
            get
            {
                return _NameOfIsSelected;
            }
            private set
            {
                _NameOfIsSelected = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the property for the <see cref="IsVisible"/> property for any sub items.
        /// </summary>
        public string NameOfLeftNavItemSelectedVisibility
        {
            get
            {
                return _NameOfLeftNavItemSelectedVisibility;
            }
            private set
            {
                _NameOfLeftNavItemSelectedVisibility = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the property for the <see cref="IsVisible"/> property for any sub items.
        /// </summary>
        public string NameOfTopNavItemSelectedVisibility
        {
            get
            {
                return _NameOfTopNavItemSelectedVisibility;
            }
            private set
            {
                _NameOfTopNavItemSelectedVisibility = value;
            }
        }

        /// <summary>
        /// Gets the sub items of this <see cref="LeftNavBarItem"/>.
        /// </summary>
        public ObservableCollection<LeftNavBarItem> SubItems
        {
            get
            {
                return _SubItems;
            }
            private set
            {
                _SubItems = value;
            }
        }

        /// <summary>
        /// Gets a collection view of <see cref="SubItems"/>.
        /// </summary>
        public ICollectionView SubItemsView
        {
            get
            {
                return _SubItemsView;
            }
            private set
            {
                _SubItemsView = value;
            }
        }

        /// <summary>
        /// Sets <see cref="IsSelectedByDefault"/> to the given value.
        /// </summary>
        /// <param name="isSelectedByDefault">Whether or not to select this button by default.</param>
        public void SetIsSelectedByDefault(bool isSelectedByDefault)
        {
            IsSelectedByDefault = isSelectedByDefault;
        }

        /// <summary>
        /// Sets <see cref="IsVisible"/> to the given value.
        /// </summary>
        /// <param name="isVisible">Whether or not this button is visible.</param>
        public void SetIsVisible(bool isVisible)
        {
            IsVisible = isVisible;
        }

        /// <summary>
        /// Sets the name of the Left Nav Item <see cref="IsVisible"/> property.
        /// </summary>
        /// <param name="isSelectedName">The name of the property.</param>
        public void SetNameOfLeftNavItemSelectedVisibility(string isSelectedName)
        {
            NameOfLeftNavItemSelectedVisibility = isSelectedName;
        }

        /// <summary>
        /// Sets the name of the Top Nav Item <see cref="IsVisible"/> property.
        /// </summary>
        /// <param name="isSelectedName">The name of the property.</param>
        public void SetNameOfTopNavItemSelectedVisibility(string isSelectedName)
        {
            NameOfTopNavItemSelectedVisibility = isSelectedName;
        }

        #endregion Accessor Methods

        #region Private Methods

        /// <summary>
        /// Creates a collection of <see cref="LeftNavBarItem"/> from the given <see cref="IEnumerable{T}"/> of parameters.
        /// </summary>
        /// <param name="subItems">The set of parameters to create the items from.</param>
        /// <returns>The newly created collection.</returns>
        private ObservableCollection<LeftNavBarItem> CreateSubItems(IEnumerable<LeftNavBarItemParameters> subItems)
        {
            ObservableCollection<LeftNavBarItem> newContainer = new ObservableCollection<LeftNavBarItem>();

            if (subItems == null)
                return newContainer;

            foreach (LeftNavBarItemParameters item in subItems)
                newContainer.Add(new LeftNavBarItem(item));


            return newContainer;
        }

        /// <summary>
        /// Adds a sort description to the <see cref="SubItemsView"/> to sort the data by index.
        /// </summary>
        private void SortSubItemsViewByIndex()
        {
            if (SubItemsView == null)
                return;

            SubItemsView.SortDescriptions.Add(new SortDescription("Index", ListSortDirection.Ascending));
        }

        #endregion Private Methods
    }
}
