/*
 * A user control whose on or off state is a bool dependency property that starts false, so XAML
 * can bind or style it.
 */
using System.Windows;
using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Leds
{
    /// <summary>
    /// Interaction logic for YellowVectorLed.xaml
    /// </summary>
    public partial class YellowVectorLed : UserControl
    {
        /// <summary>
        /// The registered name must match the IsLEDOn wrapper, since XAML refers to the property by
        /// that name.
        /// </summary>
        public static readonly DependencyProperty IsLEDOnProperty =
            DependencyProperty.Register(
                "IsLEDOn", typeof (bool), typeof (YellowVectorLed),
                new PropertyMetadata(false));

        public bool IsLEDOn
        {
            // WPF can set the value without calling this wrapper, so logic added here may never
            // run.
            get { return (bool) this.GetValue(IsLEDOnProperty); }
            set { this.SetValue(IsLEDOnProperty, value); }
        }

        public YellowVectorLed()
        {
            this.InitializeComponent();
        }
    }
}
