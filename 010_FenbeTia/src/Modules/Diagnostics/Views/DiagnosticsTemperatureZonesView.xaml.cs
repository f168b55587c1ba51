/*
 * Code-behind for the temperature-zone diagnostics panel, whose constructor does nothing beyond
 * loading the XAML layout.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Diagnostics.Views
{
  /// <summary>
  /// Interaction logic for DiagnosticsTemperatureZonesView.xaml
  /// </summary>
  public partial class DiagnosticsTemperatureZonesView: UserControl
  {
    #region [Constructor] public
    public DiagnosticsTemperatureZonesView()
    {
      // This call is required by the designer.
      InitializeComponent();
    }
    #endregion [Constructor] public
  }
}
