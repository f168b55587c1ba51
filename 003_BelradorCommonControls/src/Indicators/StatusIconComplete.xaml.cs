using System.Windows.Controls;

// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Indicators
{
    /// <summary>
    /// Interaction logic for StatusIconComplete.xaml
    /// </summary>
    public partial class StatusIconComplete : UserControl
    {
        public StatusIconComplete()
        {
            this.InitializeComponent();
        }
    }
}
