using System.Windows.Controls;

namespace FenbeTia.Modules.LeftNavBar.Views
{
    /// <summary>
    /// Interaction logic for ViewNavBarView.xaml
    /// </summary>
    public partial class ViewNavBarView : UserControl
    {
        public ViewNavBarView()
        {
            InitializeComponent();
        }
    }
}
