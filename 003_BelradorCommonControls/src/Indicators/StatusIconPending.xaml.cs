using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Indicators
{
    /// <summary>
    /// Interaction logic for StatusIconPending.xaml
    /// </summary>
    public partial class StatusIconPending : UserControl
    {
        public StatusIconPending()
        {
            this.InitializeComponent();
        }
    }
}
