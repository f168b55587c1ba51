/*
 * Exposes a single dependency property, StatusIcon, so a status value can be bound or set on the
 * control. It holds StatusIcons.None until a caller sets it.
 */
using System.Windows;
using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Indicators
{
    /// <summary>
    /// Interaction logic for StatusIndicator.xaml
    /// </summary>
    public partial class StatusIndicator : UserControl
    {
        /// <summary>
        /// Registered with StatusIndicator as owner and a default of None; no change callback runs
        /// when the value is set.
        /// </summary>
        public static readonly DependencyProperty StatusIconProperty = DependencyProperty.Register(
            "StatusIcon", typeof(StatusIcons), typeof(StatusIndicator), new PropertyMetadata(StatusIcons.None));

        public StatusIcons StatusIcon
        {
            get { return (StatusIcons) GetValue(StatusIconProperty); }
            set { SetValue(StatusIconProperty, value); }
        }

        public StatusIndicator()
        {
            InitializeComponent();
        }
    }
}
