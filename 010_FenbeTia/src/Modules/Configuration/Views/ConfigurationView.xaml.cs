/*
 * Code-behind for the configuration view; the constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Configuration.Views
{
    /// <summary>
    /// Interaction logic for ConfigurationView.xaml
    /// </summary>
    public partial class ConfigurationView : UserControl
    {
        public ConfigurationView() { InitializeComponent(); }
    }
}
