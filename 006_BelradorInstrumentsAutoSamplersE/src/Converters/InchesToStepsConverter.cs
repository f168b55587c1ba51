/*
 * WPF converter that parses the bound value's text as a double and returns it times 4000, or an
 * empty string when the value is null or unparsable; ConvertBack throws, so bindings must be
 * one-way.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace Belrador.Instruments.AutoSamplers.E7650.Converters
{
    public class InchesToStepsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double input;
            if (value != null && double.TryParse(value.ToString(), out input))
            {
                return 4000*input; 
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
