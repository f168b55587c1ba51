/*
 * Code-behind for the configuration tab view; it only builds the control tree declared in the
 * matching XAML.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Configuration.Views
{
    /// <summary>
    /// Interaction logic for TabConfigurationView.xaml
    /// </summary>
    public partial class TabConfigurationView : UserControl
    {
        //-------------------------------------------------------------
        #region Constructor
        //-------------------------------------------------------------
        public TabConfigurationView()
        {
            // Loads and connects the XAML-defined elements, so it must run before any named
            // element is used.
            InitializeComponent();
        }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------
    }
}
