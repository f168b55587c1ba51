/*
 * A user control that exposes one bindable double, ProgressValue, as a WPF dependency property so
 * markup can bind to it; the wrapper property only forwards to GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;

namespace Belrador.Common.Indicators
{
    /// <summary>
    /// Interaction logic for BelradorRadProgressBar.xaml
    /// </summary>
    public partial class BelradorRadProgressBar : UserControl
    {
        public BelradorRadProgressBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered without metadata, so an unset value reads back as 0.0 and no change callback
        /// runs.
        /// </summary>
        public static DependencyProperty ProgressValueProperty =
            DependencyProperty.Register("ProgressValue", typeof(double), typeof(BelradorRadProgressBar));

        public double ProgressValue
        {
            get { return ((double)GetValue(ProgressValueProperty)); }
            set { SetValue(ProgressValueProperty, value); }
        }

    }
}
