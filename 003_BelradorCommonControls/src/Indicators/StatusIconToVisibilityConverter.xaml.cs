/*
 * Decides visibility by comparing a bound StatusIcons value with the StatusIcons passed as the
 * converter parameter. An exact match gives Visible and anything else gives Collapsed, so several
 * elements can share one binding and each appears only for its own value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Indicators
{
    public class StatusIconToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // If either argument is null or is not a StatusIcons, the result is Collapsed; a plain
            // string parameter such as "Active" fails the type test and never matches.
            if (value == null)
                return Visibility.Collapsed;

            if (parameter == null)
                return Visibility.Collapsed;

            if (!(value is StatusIcons))
                return Visibility.Collapsed;

            if (!(parameter is StatusIcons))
                return Visibility.Collapsed;

            var valueStatusIcons = (StatusIcons)value;
            var parameterStatusIcons = (StatusIcons)parameter;

            return valueStatusIcons == parameterStatusIcons ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
