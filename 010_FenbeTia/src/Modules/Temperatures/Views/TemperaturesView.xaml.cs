/*
 * Code-behind for the temperatures view, which edits the bake-out and idle setpoints; it only loads
 * its markup.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Temperatures.Views
{
    public partial class TemperaturesView : UserControl
    {
        public TemperaturesView()
        {
            InitializeComponent();
        }
    }
}
