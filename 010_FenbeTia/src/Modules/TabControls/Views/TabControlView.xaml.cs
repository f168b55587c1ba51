/*
 * Code-behind for the tab view; InitializeComponent builds the tabs declared in XAML.
 */
namespace FenbeTia.Modules.TabControls.Views
{
    using System.Windows.Controls;

    public partial class TabControlView : UserControl
    {
        public TabControlView()
        {
            InitializeComponent();
        }
    }
}
