/*
 * Code-behind for the valve diagnostics panel; toggling and mixing are handled by bound commands,
 * not here.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Diagnostics.Views
{
  /// <summary>
  /// Interaction logic for DiagnosticsValvesView.xaml
  /// </summary>
  public partial class DiagnosticsValvesView : UserControl
  {
    #region [Constructor] public
    public DiagnosticsValvesView()
    {
      // This call is required by the designer.
      InitializeComponent();
    }
    #endregion [Constructor] public
  }
}
