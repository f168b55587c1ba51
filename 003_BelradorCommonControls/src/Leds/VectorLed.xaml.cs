/*
 * Holds the appearance and state of an LED as five dependency properties: an IsOn flag plus
 * brushes for the on fill, the off fill, the inner circle and the outer circle. The control has no
 * logic of its own beyond loading its markup; the values are exposed for bindings or styles. IsOn
 * and the two fill brushes have the bool, Brush, Brush shape that VectorLedIsOnToBrushConverter
 * takes as its three inputs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Leds
{
    /// <summary>
    /// Interaction logic for VectorLed.xaml
    /// </summary>
    public partial class VectorLed : UserControl
    {
        /// <summary>
        /// Each brush default is a single SolidColorBrush created once at registration and shared
        /// by every VectorLed that leaves the property unset.
        /// </summary>
        public static readonly DependencyProperty FillOffBrushProperty =
            DependencyProperty.Register(
                "FillOffBrush", typeof (Brush), typeof (VectorLed),
                new PropertyMetadata(new SolidColorBrush(Colors.White)));

        /// <summary>
        /// Same white default as FillOffBrush, so the on and off fills are alike until a caller
        /// sets one of them.
        /// </summary>
        public static readonly DependencyProperty FillOnBrushProperty =
            DependencyProperty.Register(
                "FillOnBrush", typeof (Brush), typeof (VectorLed),
                new PropertyMetadata(new SolidColorBrush(Colors.White)));

        public static readonly DependencyProperty InnerCircleBrushProperty =
            DependencyProperty.Register(
                "InnerCircleBrush",
                typeof (Brush),
                typeof (VectorLed),
                new PropertyMetadata(new SolidColorBrush(Colors.White)));

        /// <summary>
        /// Named IsOn here rather than IsLEDOn as on the coloured LED controls; it starts false.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty =
            DependencyProperty.Register(
                "IsOn",
                typeof (bool),
                typeof (VectorLed),
                new PropertyMetadata(false));

        /// <summary>
        /// The only default that is not white: the outer circle starts gray.
        /// </summary>
        public static readonly DependencyProperty OuterCircleBrushProperty =
            DependencyProperty.Register(
                "OuterCircleBrush",
                typeof (Brush),
                typeof (VectorLed),
                new PropertyMetadata(new SolidColorBrush(Colors.Gray)));

        public Brush FillOffBrush
        {
            get { return (Brush) this.GetValue(FillOffBrushProperty); }
            set { this.SetValue(FillOffBrushProperty, value); }
        }

        public Brush FillOnBrush
        {
            get { return (Brush) this.GetValue(FillOnBrushProperty); }
            set { this.SetValue(FillOnBrushProperty, value); }
        }

        public Brush InnerCircleBrush
        {
            get { return (Brush) this.GetValue(InnerCircleBrushProperty); }
            set { this.SetValue(InnerCircleBrushProperty, value); }
        }

        public bool IsOn
        {
            get { return (bool) this.GetValue(IsOnProperty); }
            set { this.SetValue(IsOnProperty, value); }
        }

        public Brush OuterCircleBrush
        {
            get { return (Brush) this.GetValue(OuterCircleBrushProperty); }
            set { this.SetValue(OuterCircleBrushProperty, value); }
        }

        public VectorLed()
        {
            this.InitializeComponent();
        }
    }
}
