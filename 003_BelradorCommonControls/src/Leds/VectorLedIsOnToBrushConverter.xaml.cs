/*
 * Picks an LED brush from three bound values in a fixed order: the on flag, the brush for on, then
 * the brush for off. When the flag is true it returns the on brush; otherwise it returns the off
 * brush.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Leds
{
    public class VectorLedIsOnToBrushConverter : IMultiValueConverter
    {
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // A null array, fewer than three values, or a wrong type at any position (an unset or
            // null source included) yields Binding.DoNothing, so the target keeps its current
            // brush; values past the third are ignored.
            if (values == null)
                return Binding.DoNothing;
            if (values.Count() < 3)
                return Binding.DoNothing;
            if (!(values[0] is bool))
                return Binding.DoNothing;
            if (!(values[1] is Brush))
                return Binding.DoNothing;
            if (!(values[2] is Brush))
                return Binding.DoNothing;

            var isLedOn = (bool) values[0];
            var ledOnBrush = (Brush) values[1];
            var ledOffBrush = (Brush) values[2];

            if (isLedOn)
                return ledOnBrush;
            return ledOffBrush;
        }

        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            CultureInfo culture)
        {
            // One Binding.DoNothing per target type, so nothing is written back to any source.
            var result = new object[targetTypes.Count()];
            for (var ctr = 0; ctr < targetTypes.Count(); ctr++) result[ctr] = Binding.DoNothing;
            return result;
        }
    }
}
