/*
 * Code-behind for the robot status panel; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Display.Views
{
  /// <summary>
  /// Interaction logic for RobotStatusView.xaml
  /// </summary>
  public partial class RobotStatusView : UserControl
  {
    public RobotStatusView()
    {
      // This call is required by the designer.
      InitializeComponent();
    }
  }
}
