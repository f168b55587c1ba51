/*
 * Converts a bool selection state and a button name, given as the converter parameter, into a
 * frozen on or off icon for a top navigation button. The icons are loaded from pack URIs in the
 * Belrador.Common assembly. Names are matched case-insensitively against a fixed list, and an
 * unmatched name falls back to the home-off icon. It converts one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Belrador.Common.Modules.TopNavBar.Converters
{
    public class TopMenuButtonToggleConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // System.Convert.ToBoolean turns null into false and accepts a bool or a string such
            // as "True"; a string like "yes" throws FormatException.
            bool selected = System.Convert.ToBoolean(value);
            // The parameter must be non-null, since ToString is called on it. Upper-casing lets
            // "home", "Home" and "HOME" select the same case; ToUpper uses the current culture.
            String buttonType = parameter.ToString().ToUpper();

            // Fallback used whenever no case below matches, so "Foo" shows home-off whether or not
            // it is selected.
            BitmapImage image = new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/home-off-2X.png"));

            switch (buttonType)
            {
                // Each case picks its on image when selected and its off image otherwise; HOME
                // writes the test negated but maps the same way. Adding a button means adding a
                // case with both image URIs.
                case "HOME":
                    image = (!selected) ? new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/home-off-2X.png"))
                                        : new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/home-on-2X.png"));
                    break;
                // Image file names do not always match the parameter: REPORTS uses report-on/off
                // and LEAKCHECK uses leak-check-on/off.
                case "METHOD":
                    image = (selected) ? new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/method-on-2X.png"))
                                       : new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/method-off-2X.png"));
                    break;
                case "LEAKCHECK":
                    image = (selected) ? new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/leak-check-on-2X.png"))
                                       : new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/leak-check-off-2X.png"));
                    break;
                case "VASE":
                    image = (selected) ? new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/vase-on-2X.png"))
                                       : new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/vase-off-2X.png"));
                    break;
                case "CONDITIONER":
                    image = (selected) ? new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/conditioner-on-2X.png"))
                                       : new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/conditioner-off-2X.png"));
                    break;
                case "VIEW":
                    image = (selected) ? new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/view-on-2X.png"))
                                       : new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/view-off-2X.png"));
                    break;
                case "DILUTION":
                    image = (selected) ? new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/dilution-on-2X.png"))
                                       : new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/dilution-off-2X.png"));
                    break;
                case "REPORTS":
                    image = (selected) ? new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/report-on-2X.png"))
                                       : new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/report-off-2X.png"));
                    break;
                case "SEQUENCE":
                    image = (selected) ? new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/sequence-on-2X.png"))
                                       : new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/sequence-off-2X.png"));
                    break;
                case "SETTINGS":
                    image = (selected) ? new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/settings-on-2X.png"))
                                       : new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/settings-off-2X.png"));
                    break;
                case "MONITORS":
                    image = (selected) ? new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/monitors-on-2X.png"))
                                       : new BitmapImage(new Uri(@"pack://application:,,,/Belrador.Common;component/Modules/TopNavBar/Resources/Images/monitors-off-2X.png"));
                    break;
           }

            // Freezing makes the image immutable, which lets WPF share it across threads and skip
            // change tracking; CanFreeze guards images that cannot be frozen.
            if (image.CanFreeze) image.Freeze();

            // A new BitmapImage is created on every call, so each binding update yields a separate
            // instance.
            return image;
        }

        /// <summary>
        /// Throws for any value, so bindings using this converter cannot send a value back from the
        /// target to the source.
        /// </summary>
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
