/*
 * Code-behind for the override view; it only loads its markup.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Override.Views
{
    public partial class OverrideView : UserControl
    {
        public OverrideView()
        {
            InitializeComponent();
        }
    }
}
