/*
 * Code-behind for the position diagnostics panel; the constructor only loads the XAML, and data
 * comes through bindings.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Diagnostics.Views
{
  /// <summary>
  /// Interaction logic for DiagnosticsPositionView.xaml
  /// </summary>
  public partial class DiagnosticsPositionView : UserControl
  {
    #region [Constructor] public
    public DiagnosticsPositionView()
    {
      // This call is required by the designer.
      InitializeComponent();
    }
    #endregion [Constructor] public
  }
}
