using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Indicators
{
    /// <summary>
    /// Interaction logic for StatusIconActive.xaml
    /// </summary>
    public partial class StatusIconActive : UserControl
    {
        public StatusIconActive()
        {
            this.InitializeComponent();
        }
    }
}
