/*
 * Defines the nav bar button model, a mutable parameter bag used to build it, and a factory that
 * fills the bag. Callers set values on TopNavBarItemParameters or pass loose arguments, and the
 * factory copies them into a new TopNavBarItem. Standard buttons get their checked and unchecked
 * images from the library's packed resources by button kind, while custom buttons use images
 * supplied by the caller. After construction, only IsSelected changes through a notifying setter,
 * and it drives CurrentImage; position and default-selection flags change through plain setter
 * methods.
 */
using System.Windows.Media;
using Belrador.Common.Modules.TopNavBar.Enums;
using Belrador.Common.Modules.TopNavBar.Interfaces;
using Prism.Mvvm;

namespace Belrador.Common.Modules.TopNavBar.Models
{
    public sealed class TopNavBarItem : BindableBase, ITopNavBarItem
    {
        #region Constructor

        /// <summary>
        /// Copies each value out of parameters, so later changes to the parameter object do not
        /// affect this item; a null parameters throws NullReferenceException.
        /// </summary>
        public TopNavBarItem(TopNavBarItemParameters parameters)
        {
            Button = parameters.Button;
            Header = parameters.Header;
            Index = parameters.Index;
            IsSelectedName = parameters.IsSelectedName;
            IsFirstButton = parameters.IsFirstButton;
            IsLastButton = parameters.IsLastButton;
            IsSelectedByDefault = parameters.IsSelectedByDefault;
            ButtonCheckedImage = parameters.ButtonCheckedImage;
            ButtonUncheckedImage = parameters.ButtonUncheckedImage;
        }

        #endregion

        #region Properties

        public TopNavButton Button { get; private set; }

        public ImageSource ButtonCheckedImage { get; private set; }

        public ImageSource ButtonUncheckedImage { get; private set; }

        /// <summary>
        /// Computed from IsSelected with no backing field: when selected it returns
        /// ButtonCheckedImage, otherwise ButtonUncheckedImage. Its change notice is raised by the
        /// IsSelected setter, not here.
        /// </summary>
        public ImageSource CurrentImage
        {
            get
            {
                ImageSource image = IsSelected ? ButtonCheckedImage : ButtonUncheckedImage;

                return image;            
            }
        }

        /// <summary>
        /// Sort key: TopNavBarViewModelBase sorts its collection view by a property named "Index",
        /// so renaming this property stops that sort from taking effect.
        /// </summary>
        public int Index { get; private set; }

        public bool IsFirstButton { get; private set; }

        public bool IsLastButton { get; private set; }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {           
                // SetProperty returns true only when the value actually changes, so setting the
                // same value raises no notices. On a real change, the IsSelected notice is
                // followed by a CurrentImage notice so a bound image swaps, which means
                // PropertyChanged listeners see two notices per toggle.
                if (SetProperty(ref _IsSelected, value))
                    OnPropertyChanged(nameof(CurrentImage));
            }
        }
        private bool _IsSelected;
        
        public bool IsSelectedByDefault { get; private set; }

        /// <summary>
        /// Name carried in the published selection event and matched by TopNavBarItemSub; it comes
        /// from the Name of the TopNavButtonMap the item was built from.
        /// </summary>
        public string IsSelectedName { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// These SetIs... methods change values without raising PropertyChanged, so a view already
        /// bound to them will not refresh; TopNavBarViewModelBase calls them only during its
        /// construction.
        /// </summary>
        public void SetIsFirstButton(bool isFirstButton)
        {
            IsFirstButton = isFirstButton;
        }

        public void SetIsLastButton(bool isLastButton)
        {
            IsLastButton = isLastButton;
        }

        public void SetIsSelectedByDefault(bool isSelectedByDefault)
        {
            IsSelectedByDefault = isSelectedByDefault;
        }
        
        /// <summary>
        /// Only the constructor that takes a parameters object can set this; the factory overloads
        /// that take loose arguments leave it null.
        /// </summary>
        public string Header { get; private set; }

        #endregion
    }

    /// <summary>
    /// Builds TopNavBarItem instances: the Custom overloads keep the caller's images, and the
    /// Standard overloads replace any images with packaged ones chosen by Button.
    /// </summary>
    public static class TopNavBarItemFactory
    {
        public static TopNavBarItem CreateCustomButton(TopNavBarItemParameters parameters)
        {
            return new TopNavBarItem(parameters);
        }

        /// <summary>
        /// Always creates a TopNavButton.Custom item; name becomes IsSelectedName, and the flags
        /// default to false, so the caller decides first, last and default selection.
        /// </summary>
        public static TopNavBarItem CreateCustomButton(string name, int index, ImageSource buttonCheckedImage, ImageSource buttonUncheckedImage, bool isFirstButton = false, bool isLastButton = false, bool isSelectedByDefault = false)
        {
            TopNavBarItemParameters parameters = new TopNavBarItemParameters()
            {
                Button = TopNavButton.Custom,
                Index = index,
                IsSelectedName = name,
                ButtonCheckedImage = buttonCheckedImage,
                ButtonUncheckedImage =  buttonUncheckedImage,
                IsFirstButton = isFirstButton,
                IsLastButton = isLastButton,
                IsSelectedByDefault = isSelectedByDefault
            };

            return new TopNavBarItem(parameters);
        }

        public static TopNavBarItem CreateStandardButton(TopNavBarItemParameters parameters)
        {
            // Overwrites the images on the caller's own parameters object, so reusing that object
            // afterwards carries these standard images with it.
            parameters.ButtonCheckedImage = GetStandardButtonImageSource(parameters.Button, true);
            parameters.ButtonUncheckedImage = GetStandardButtonImageSource(parameters.Button, false);

            return new TopNavBarItem(parameters);
        }

        public static TopNavBarItem CreateStandardButton(TopNavButtonMap buttonMap)
        {
            return CreateStandardButton(buttonMap.Button, buttonMap.Index, buttonMap.Name);
        }

        /// <summary>
        /// Header stays null, and the first, last and default flags start false;
        /// TopNavBarViewModelBase sets those flags afterwards on the built list.
        /// </summary>
        public static TopNavBarItem CreateStandardButton(TopNavButton button, int index, string name)
        {
            TopNavBarItemParameters parameters = new TopNavBarItemParameters()
            {
                Button = button,
                Index = index,
                IsSelectedName = name,
                ButtonCheckedImage = GetStandardButtonImageSource(button, true),
                ButtonUncheckedImage = GetStandardButtonImageSource(button, false)
            };

            return new TopNavBarItem(parameters);
        }

        /// <summary>
        /// Returns a new BitmapImage on every call, so each button has its own image objects. Each
        /// listed button maps to an on image and an off image; for example, Home with isChecked
        /// true gives home-on-2X.png and with false gives home-off-2X.png. Any other value, such as
        /// Custom, gets home-off-2X.png whether checked or not, so its image does not change on
        /// selection.
        /// </summary>
        private static System.Windows.Media.Imaging.BitmapImage GetStandardButtonImageSource(TopNavButton button, bool isChecked)
        {
            switch (button)
            {
                case TopNavButton.Home:
                    if (isChecked) return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/home-on-2X.png"));
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/home-off-2X.png"));
                case TopNavButton.View:
                    if (isChecked) return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/view-on-2X.png"));
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/view-off-2X.png"));
                case TopNavButton.Conditioner:
                    if (isChecked) return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/conditioner-on-2X.png"));
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/conditioner-off-2X.png"));
                case TopNavButton.Vase:
                    if (isChecked) return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/vase-on-2X.png"));
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/vase-off-2X.png"));
                case TopNavButton.Dilution:
                    if (isChecked) return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/dilution-on-2X.png"));
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/dilution-off-2X.png"));
                case TopNavButton.Sequence:
                    if (isChecked) return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/sequence-on-2X.png"));
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/sequence-off-2X.png"));
                case TopNavButton.Method:
                    if (isChecked) return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/method-on-2X.png"));
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/method-off-2X.png"));
                case TopNavButton.Settings:
                    if (isChecked) return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/settings-on-2X.png"));
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/settings-off-2X.png"));
                case TopNavButton.Reports:
                    if (isChecked) return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/report-on-2X.png"));
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/report-off-2X.png"));
                case TopNavButton.LeakCheck:
                    if (isChecked) return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/leak-check-on-2X.png"));
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/leak-check-off-2X.png"));
                case TopNavButton.Monitors:
                    if (isChecked) return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/monitors-on-2X.png"));
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/monitors-off-2X.png"));              
                default:
                    return new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/home-off-2X.png"));
            }
        }
    }

    /// <summary>
    /// Mutable argument bag that implements the same interface as the item, so TopNavBarMap and
    /// TopNavButtonMap can read Button, Index and IsSelectedName from either type.
    /// </summary>
    public sealed class TopNavBarItemParameters : ITopNavBarItem
    {
        public TopNavButton Button { get; set; }

        public ImageSource ButtonCheckedImage { get; set; }

        public ImageSource ButtonUncheckedImage { get; set; }

        public int Index { get; set; }

        public bool IsFirstButton { get; set; }

        public bool IsLastButton { get; set; }

        public bool IsSelectedByDefault { get; set; }

        public string IsSelectedName { get; set; }

        public string Header { get; set; }   
    }
}
