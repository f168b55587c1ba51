using System.Windows.Controls;

namespace FenbeTia.Modules.LeftNavBar.Views
{
    /// <summary>
    /// Interaction logic for LeftNavBarView.xaml
    /// </summary>
    public partial class LeftNavBarView : UserControl
    {
        public LeftNavBarView()
        {
            InitializeComponent();
        }
    }
}
