/*
 * Code-behind for the LX method view; its constructor only builds the controls declared in markup.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Methods.Views.LX
{
    /// <summary>
    /// Interaction logic for LXMethodView.xaml
    /// </summary>
    public partial class LXMethodView : UserControl
    {
        public LXMethodView()
        {
            InitializeComponent();
        }
    }
}
