/*
 * Gives the control a bindable IsLEDOn flag that starts false. Because GreenVectorLed is the
 * registered owner, this property is distinct from the IsLEDOn on the blue, red and yellow
 * controls, even though name and type match.
 */
using System.Windows;
using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Leds
{
    /// <summary>
    /// Interaction logic for GreenVectorLed.xaml
    /// </summary>
    public partial class GreenVectorLed : UserControl
    {
        public static readonly DependencyProperty IsLEDOnProperty =
            DependencyProperty.Register(
                "IsLEDOn", typeof (bool), typeof (GreenVectorLed),
                new PropertyMetadata(false));

        public bool IsLEDOn
        {
            get { return (bool) this.GetValue(IsLEDOnProperty); }
            set { this.SetValue(IsLEDOnProperty, value); }
        }

        public GreenVectorLed()
        {
            this.InitializeComponent();
        }
    }
}
