/*
 * Code-behind for the step status panel; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Display.Views
{
  /// <summary>
  /// Interaction logic for StepStatusView.xaml
  /// </summary>
  public partial class StepStatusView : UserControl
  {
    public StepStatusView()
    {
      // This call is required by the designer.
      InitializeComponent();
    }
  }
}
