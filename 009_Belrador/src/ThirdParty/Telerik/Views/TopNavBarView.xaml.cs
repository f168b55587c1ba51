using System.Windows.Controls;

namespace Belrador.ThirdParty.Telerik.Views
{
    /// <summary>
    /// Interaction logic for TopNavBarView.xaml
    /// </summary>
    public partial class TopNavBarView : UserControl
    {
        public TopNavBarView()
        {
            InitializeComponent();
        }
    }
}
