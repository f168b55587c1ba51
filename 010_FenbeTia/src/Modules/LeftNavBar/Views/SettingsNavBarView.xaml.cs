using System.Windows.Controls;

namespace FenbeTia.Modules.LeftNavBar.Views
{
    /// <summary>
    /// Interaction logic for SettingsNavBarView.xaml
    /// </summary>
    public partial class SettingsNavBarView : UserControl
    {
        public SettingsNavBarView()
        {
            InitializeComponent();
        }
    }
}
