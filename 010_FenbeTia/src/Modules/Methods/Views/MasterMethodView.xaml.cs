/*
 * Code-behind for the master method view: the constructor only builds the controls declared in its
 * markup.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Methods.Views
{
    /// <summary>
    /// Interaction logic for MasterMethodView.xaml
    /// </summary>
    public partial class MasterMethodView : UserControl
    {
        public MasterMethodView()
        {
            InitializeComponent();
        }
    }
}
