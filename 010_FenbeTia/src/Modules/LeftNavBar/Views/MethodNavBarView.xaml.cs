using System.Windows.Controls;

namespace FenbeTia.Modules.LeftNavBar.Views
{
    /// <summary>
    /// Interaction logic for MethodNavBarView.xaml
    /// </summary>
    public partial class MethodNavBarView : UserControl
    {
        public MethodNavBarView()
        {
            InitializeComponent();
        }
    }
}
