/*
 * Code-behind for the outer diagnostics view, which holds no logic beyond loading its XAML layout.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Diagnostics.Views
{
  /// <summary>
  /// Interaction logic for DiagnosticsView.xaml
  /// </summary>
  public partial class DiagnosticsView: UserControl
  {
    #region [Constructor] public
    public DiagnosticsView()
    {
      // This call is required by the designer.
      InitializeComponent();
      
    }
    #endregion [Constructor] public
  }
}
