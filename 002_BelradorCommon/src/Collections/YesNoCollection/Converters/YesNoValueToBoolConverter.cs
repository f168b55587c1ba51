/*
 * Binding converter whose Convert turns a bool source into a YesNoTypes value and whose
 * ConvertBack turns a YesNoTypes value back into a bool, both through YesNoTypesConverter. Any
 * other input type returns Binding.DoNothing, so the binding leaves the other side unchanged.
 */
using Belrador.Common.Collections.YesNoCollection.Enum;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;

namespace Belrador.Common.Collections.YesNoCollection.Converters
{
    public class YesNoValueToBoolConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //WE ONLY HANDLE YES AND NO VALUES IN THIS PARTICULAR CONVERTER.
            if (value is bool)
            {
                try
                {
                    bool val = (bool)value;

                    // true becomes Yes and false becomes No; this path never produces Error.
                    YesNoTypes convertedValue = YesNoTypesConverter.ToYesNoTypes(val);
                    return convertedValue;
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

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is YesNoTypes)
            {
                try
                {
                    YesNoTypes yesNoValue = (YesNoTypes)value;
                    // Only Yes gives true. No, and any other member such as Error, gives false,
                    // because ToBoolean compares against Yes alone.
                    bool convertedValue = YesNoTypesConverter.ToBoolean(yesNoValue);

                    return convertedValue;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);

                    return Binding.DoNothing;
                }
            }
            else
            {
                return Binding.DoNothing;
            }
        }

        #endregion Methods
    }
}
