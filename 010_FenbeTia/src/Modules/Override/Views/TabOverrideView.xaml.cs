/*
 * Code-behind for the override tab view; it only loads its markup.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Override.Views
{
    public partial class TabOverrideView : UserControl
    {
        public TabOverrideView()
        {
            InitializeComponent();
        }
    }
}
