/*
 * One-way binding converter that shows a bool source as the text "Yes" or "No". A non-bool value,
 * including null, returns Binding.DoNothing so the target keeps its current text.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;

namespace Belrador.Common.Collections.YesNoCollection.Converters
{
    public class YesNoValueToStringConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //WE ONLY HANDLE YES AND NO VALUES IN THIS PARTICULAR CONVERTER.
            if (value is bool)
            {
                try
                {
                    bool v = (bool)value;
                    if (v)
                    {
                        return "Yes";
                    }
                    else
                    {
                        return "No";
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);

                    return Binding.DoNothing;
                }
            }
            else //WE ONLY WANT TO HANDLE BOOL VALUES, SO IGNORE THE OTHERS
            {
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Text cannot be turned back into a bool, so any binding that writes back to the source
        /// will throw here. Use the converter only in OneWay bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        #endregion Methods
    }
}
