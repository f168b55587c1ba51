/*
 * Code-behind for the calibration view; it only builds the XAML-defined UI through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.UnicardCalibration.Views
{
    public partial class UnicardCalibrationsView : UserControl
    {
        public UnicardCalibrationsView()
        {
            InitializeComponent();
        }
    }
}
