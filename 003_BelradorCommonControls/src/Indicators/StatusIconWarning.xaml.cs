using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Indicators
{
    /// <summary>
    /// Interaction logic for StatusIconWarning.xaml
    /// </summary>
    public partial class StatusIconWarning : UserControl
    {
        public StatusIconWarning()
        {
            this.InitializeComponent();
        }
    }
}
