/*
 * Code-behind for the gripper diagnostics panel; it only loads the XAML layout, leaving the
 * behaviour to bindings.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Diagnostics.Views
{
  /// <summary>
  /// Interaction logic for DiagnosticsGripperView.xaml
  /// </summary>
  public partial class DiagnosticsGripperView : UserControl
  {
    #region [Constructor] public
    public DiagnosticsGripperView()
    {
      // This call is required by the designer.
      InitializeComponent();
    }
    #endregion [Constructor] public
  }
}
