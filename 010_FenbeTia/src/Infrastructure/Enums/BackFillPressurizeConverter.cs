/*
 * Translates back-fill values between the enum, the stored text names and the labels shown to
 * users, and decides whether a back-fill duration field is enabled. ToString and FromString
 * round-trip the names None, N2 and InternalStandards, with Error and unknown input folding to
 * None. GetDisplayName supplies the drop-down labels. Two WPF value converters expose these
 * helpers to bindings: one turns a value's text into an enabled flag, the other converts text to
 * the enum in Convert and the enum to text in ConvertBack.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FenbeTia.Infrastructure.Enums
{
    public static class BackFillPressurizeConverter
    {
        /// <summary>
        /// Wraps GetName: an ArgumentOutOfRangeException passes to the caller unchanged, while any
        /// other exception is caught and the initial value is returned instead of a label.
        /// </summary>
        public static string GetDisplayName(BackFillPressurize backFillValue)
        {
            string value = "";
            try
            {
                value = GetName(backFillValue);

            }
            catch (ArgumentOutOfRangeException)
            {
                throw;
            }
            catch (Exception)
            {
            }
            return value;
        }

        /// <summary>
        /// Error and any unlisted value return "None", so ToString(FromString(x)) gives back x only
        /// for the three listed names.
        /// </summary>
        public static string ToString(BackFillPressurize backFillValue)
        {
            switch (backFillValue)
            {
                case BackFillPressurize.None:
                    return "None";

                case BackFillPressurize.N2:
                    return "N2";

                case BackFillPressurize.InternalStandards:
                    return "InternalStandards";

                default:
                    return "None";
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "N2" gives N2, but "n2", "Nitrogen" or a display
        /// label all give None, as do null and whitespace.
        /// </summary>
        public static BackFillPressurize FromString(string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return BackFillPressurize.None;
            }
            switch (value)
            {
                case "None":
                    return BackFillPressurize.None;

                case "N2":
                    return BackFillPressurize.N2;

                case "InternalStandards":
                    return BackFillPressurize.InternalStandards;

                default:
                    return BackFillPressurize.None;
            }
        }

        /// <summary>
        /// Labels differ from the stored names: N2 shows as "Nitrogen" and InternalStandards as
        /// "Int. Standard". None, Error and unlisted values share the "None" label through the
        /// combined case.
        /// </summary>
        private static string GetName(BackFillPressurize backFillValue)
        {
            string name = "";
            switch (backFillValue)
            {
                case BackFillPressurize.None:
                default:

                    name = "None";
                    break;

                case BackFillPressurize.N2:

                    name = "Nitrogen";
                    break;

                case BackFillPressurize.InternalStandards:

                    name = "Int. Standard";
                    break;
            }

            return name;
        }

        public static bool IsBackFillDurationEnabled(BackFillPressurize backFillValue)
        {
            var isBackFillTimeEnabled = IsDurationEnabled(backFillValue);
            return isBackFillTimeEnabled;
        }

        /// <summary>
        /// Uses substring matching, so any text containing N2 or InternalStandards, such as an enum
        /// value's ToString output, enables the duration. The check is case-sensitive, and value
        /// must not be null.
        /// </summary>
        public static bool IsBackFillDurationEnabled(string value)
        {
            if (value.Contains("N2") || value.Contains("InternalStandards"))
            {
                return true;
            }
            return false;
        }

        private static bool IsDurationEnabled(BackFillPressurize backFillValue)
        {
            bool isBackFillTimeEnabled = false;
            // IsValid screens out Error first, so Error returns false without reaching the switch.
            // The throwing default case is reached only by values outside the listed members.
            if (IsValid(backFillValue))
            {
                switch (backFillValue)
                {
                    case BackFillPressurize.Error:

                        isBackFillTimeEnabled = false;
                        break;

                    case BackFillPressurize.None:

                        isBackFillTimeEnabled = false;
                        break;

                    case BackFillPressurize.N2:

                        isBackFillTimeEnabled = true;
                        break;

                    case BackFillPressurize.InternalStandards:

                        isBackFillTimeEnabled = true;
                        break;

                    default:

                        throw new ArgumentException(
                            "IsDurationVisible: Invalid BackFillPressurization type provided");
                }
            }
            return isBackFillTimeEnabled;
        }

        private static bool IsValid(BackFillPressurize backFillValue)
        {
            bool isValid = true;
            if (backFillValue.Equals(BackFillPressurize.Error))
            {
                isValid = false;
            }
            return isValid;
        }
    }

    public class BackFillPressurizeToIsDurationEnabledConverter : IValueConverter
    {
        /// <summary>
        /// Works from the bound value's text, so an enum value and its name string behave alike;
        /// null gives false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                var selectedBackFillValue = value.ToString(); 

                var isBackFillTimeEnabled = BackFillPressurizeConverter.IsBackFillDurationEnabled(selectedBackFillValue);

                return isBackFillTimeEnabled;
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class BackFillPressurizeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return BackFillPressurize.None;
            }
            return BackFillPressurizeConverter.FromString(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return "None";
            }
            return BackFillPressurizeConverter.ToString((BackFillPressurize)value);
        }
    }
}
