/*
 * Maps a YesNoTypes source to Visibility, with the converter parameter choosing regular or
 * inverted mapping. Regular mapping shows the element for Yes and collapses it for No, and
 * "INVERSE" swaps the two. Any other enum member, and any value that is not a YesNoTypes (null
 * included), makes the element Visible, so the fallback is to show rather than hide.
 */
using Belrador.Common.Collections.YesNoCollection.Enum;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Belrador.Common.Collections.YesNoCollection.Converters
{
    /// <summary>
    /// Value converter that translates a YesNoTypes enum to a Visibility enum.
    /// </summary>
    /// <remarks>
    /// Usage:
    /// <object
    ///   xmlns:conv="clr-namespace:Belrador.Common.Collections.YesNoCollection.Converters;assembly=Belrador.Common"
    /// 
    /// 
    ///  <object.Resources>
    ///     <conv:YesNoValueToVisibilityConverter x:Key="YesNoValueToVisibilityConverter" />
    ///   </object.Resources>
    /// 
    ///   <object.Visibility>
    ///      <Binding Path="Yes or No" Converter="{StaticResource YesNoValueToVisibilityConverter}" Mode="OneWay" />
    ///  </object.Visibility>
    /// </remarks>
    public class YesNoValueToVisibilityConverter : IValueConverter
    {
        #region Constants

        /// <summary>
        /// The parameter is upper-cased before it is compared, so "inverse" and "Inverse" also
        /// select inverted logic.
        /// </summary>
        private const String INVERSE_BOOL_LOGIC = "INVERSE";
        private const String REGULAR_BOOL_LOGIC = "REGULAR";

        #endregion Constants

        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //see if we are doing regular or inverse bool to visibility logic.  if the parameter var is null we do regular logic
            String controlParameter = REGULAR_BOOL_LOGIC;
            if (parameter != null)
            {
                // Any text other than INVERSE falls to the default case and gives regular logic.
                // This includes REGULAR, an empty string or a misspelling.
                controlParameter = parameter.ToString().ToUpper();
            }
            bool inverseLogic;
            switch (controlParameter)
            {
                case INVERSE_BOOL_LOGIC:
                    inverseLogic = true;
                    break;

                case REGULAR_BOOL_LOGIC:
                default:
                    inverseLogic = false;
                    break;
            }

            //do the conversion
            if (value is YesNoTypes)
            {
                // Example: No with parameter "Inverse" gives Visible, and No with no parameter
                // gives Collapsed.
                switch ((YesNoTypes)value)
                {
                    case YesNoTypes.No:
                        if (inverseLogic)
                        {
                            return Visibility.Visible;
                        }
                        else
                        {
                            return Visibility.Collapsed;
                        }

                    case YesNoTypes.Yes:
                        if (inverseLogic)
                        {
                            return Visibility.Collapsed;
                        }
                        else
                        {
                            return Visibility.Visible;
                        }

                    // Members other than Yes and No, such as Error, show the element whatever the
                    // parameter says.
                    default:
                        return Visibility.Visible;
                }
            }
            else
            {
                // Null, or a source of any other type, also shows the element.
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Only one-way use is supported. A binding that writes back throws here.
        /// </summary>
        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion Methods
    }
}
