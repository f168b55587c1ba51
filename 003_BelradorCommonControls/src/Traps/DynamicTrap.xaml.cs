/*
 * Shows a temperature through opacity. Setting MyTemperature runs a static change callback that
 * forwards to the instance handler. The handler rounds the new value to an int, picks one of three
 * bands, and sets the opacities of the named elements myRecRed, myRecBlue and myRecBase.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Belrador.Common.Controls.Traps
{
    /// <summary>
    /// Interaction logic for DynamicTrap.xaml 
    /// </summary>
    public partial class DynamicTrap : UserControl
    {
        /// <summary>
        /// The default is 0.0; the callback runs only when the value changes, so a control left at
        /// 0 never runs the handler.
        /// </summary>
        public static readonly DependencyProperty MyTemperatureProperty = DependencyProperty.Register(
            "MyTemperature", typeof (double), typeof (DynamicTrap),
            new PropertyMetadata(Convert.ToDouble(0), OnMyTemperatureChanged));

        public static readonly RoutedEvent MyTemperatureChangeEvent = null;

        public double MyTemperature
        {
            get { return Convert.ToDouble(GetValue(MyTemperatureProperty)); }
            set { SetValue(MyTemperatureProperty, value); }
        }
        public DynamicTrap()
        {
            InitializeComponent();
        }

        private static void OnMyTemperatureChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var obj1 = obj as DynamicTrap;
            if (obj1 != null)
                obj1.OnMyTemperatureChanged(args);
        }

        private void OnMyTemperatureChanged(DependencyPropertyChangedEventArgs args)
        {
            // Convert.ToInt32 rounds half to even, so 40.5 becomes 40 and lands in the middle
            // band.
            var value = Convert.ToInt32(args.NewValue);
            if (value > 40)
            {
                myRecBase.Opacity = 0;
                myRecBlue.Opacity = 0;
                // The integer division happens before scaling: 45 gives 2, then 0.2; 60 gives 0.3;
                // 200 gives 1.0.
                var opacity = value/20;
                var opacity1 = opacity/10.0;
                myRecRed.Opacity = opacity1;
            }

            else if (value < 20)
            {
                myRecBase.Opacity = 0;
                myRecRed.Opacity = 0;
                // value/20 is 0 for -19 through 19, so blue falls back to 0.1; -45 gives -2, which
                // becomes 0.2 after Math.Abs.
                var opacity = value/20;
                var opacity1 = Math.Abs(opacity/10.0);
                if(opacity1 > 0)
                    myRecBlue.Opacity = opacity1;
                else
                    myRecBlue.Opacity = 0.1;
            }

            else if (value >= 20 & value <= 40)
            {
                // Values 20 through 40 map to 4 through 8, giving a base opacity of 0.4 to 0.8; 27
                // gives 5, then 0.5.
                var opacity = value/5;
                var opacity1 = Math.Abs(opacity/10.0);
                myRecBase.Opacity = opacity1;
            }
        }
    }
}
