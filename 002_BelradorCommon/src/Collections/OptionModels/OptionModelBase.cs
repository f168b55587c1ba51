/*
 * Base for selectable options. It holds a menu item name, a display name, a value fixed at
 * construction and a visibility flag. The names can later be replaced through the Set methods.
 * Only IsVisible notifies bindings, through Prism's BindableBase.SetProperty.
 */
namespace Belrador.Common.Collections.OptionModels
{
   public abstract class OptionModelBase<TValue> : Prism.Mvvm.BindableBase
   {
      #region Variables
      private string _MenuItemName;
      private string _DisplayName;
      private readonly TValue _Value;
      private bool _IsVisible;
      #endregion

      #region Constructors
      /// <summary>
      /// Leaves both names empty, the value at its type's default and the option hidden.
      /// </summary>
      public OptionModelBase()
      {
         _MenuItemName = "";
         _DisplayName = "";
         _Value = default(TValue);
         _IsVisible = false;
      }

      /// <summary>
      /// The display name copies menuItemName when no separate display name is given.
      /// </summary>
      public OptionModelBase(string menuItemName, TValue value)
      {
         _MenuItemName = menuItemName;
         _DisplayName = menuItemName;
         _Value = value;
         _IsVisible = false;
      }

      public OptionModelBase(string menuItemName, string displayName, TValue value)
      {
         _MenuItemName = menuItemName;
         _DisplayName = displayName;
         _Value = value;
         _IsVisible = false;
      }
      #endregion

      #region Member Methods
      /// <summary>
      /// Raises no property-changed notification, so bound views keep the old text until they read
      /// the property again.
      /// </summary>
      public void SetMenuItemName(string menuItemName)
      {
         _MenuItemName = menuItemName;
      }

      public void SetDisplayName(string displayName)
      {
         _DisplayName = displayName;
      }
      #endregion

      #region Public Properties
      public string MenuItemName { get { return _MenuItemName; } }

      public string DisplayName { get { return _DisplayName; } }

      public TValue Value { get { return _Value; } }

      public bool IsVisible
      {
         get { return _IsVisible; }
         // SetProperty raises PropertyChanged only when the new value differs from the stored one.
         set { SetProperty(ref _IsVisible, value); }
      }
      #endregion
   }
}
