/*
 * Code-behind for the oven diagnostics panel, which only loads its XAML layout when constructed.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Diagnostics.Views
{
  /// <summary>
  /// Interaction logic for DiagnosticsOvenView.xaml
  /// </summary>
  public partial class DiagnosticsOvenView: UserControl
  {
    #region [Constructor] public
    public DiagnosticsOvenView()
    {
      // This call is required by the designer.
      InitializeComponent();
    }
    #endregion [Constructor] public
  }
}
