/*
 * Code-behind for the tabbed LX method view; it only loads its markup.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Methods.Views.LX
{
    public partial class TabLXMethodView : UserControl
    {
        public TabLXMethodView()
        {
            InitializeComponent();
        }
    }
}
