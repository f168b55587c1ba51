/*
 * Binding converter that shows a TopNavBarItem's checked image while it is selected and its
 * unchecked image otherwise. Null or non-TopNavBarItem values return Binding.DoNothing, and
 * converting back throws.
 */
using Belrador.Common.Modules.TopNavBar.Models;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Belrador.Common.Modules.TopNavBar.Converters
{
    public class TopNavBarItemIsSelectedImageToggleConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return Binding.DoNothing;

            var topNavBarItem = value as TopNavBarItem;

            if (topNavBarItem == null)
                return Binding.DoNothing;

            ImageSource imageSource = topNavBarItem.ButtonUncheckedImage;

            if (topNavBarItem.IsSelected)
                imageSource = topNavBarItem.ButtonCheckedImage;

            // Freezing makes the image read-only and usable across threads. Any later attempt to
            // modify this instance will throw.
            if (imageSource.CanFreeze)
                imageSource.Freeze();

            return imageSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion Methods
    }
}
