using System.Windows.Controls;

namespace FenbeTia.Modules.LeftNavBar.Views
{
    /// <summary>
    /// Interaction logic for SequenceNavBarView.xaml
    /// </summary>
    public partial class SequenceNavBarView : UserControl
    {
        public SequenceNavBarView()
        {
            InitializeComponent();
        }
    }
}
