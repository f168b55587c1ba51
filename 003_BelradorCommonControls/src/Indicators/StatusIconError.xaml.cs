using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Indicators
{
    /// <summary>
    /// Interaction logic for StatusIconError.xaml
    /// </summary>
    public partial class StatusIconError : UserControl
    {
        public StatusIconError()
        {
            this.InitializeComponent();
        }
    }
}
