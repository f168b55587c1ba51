/*
 * Code-behind for the display tab, whose content comes from XAML and its bindings alone.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Display.Views
{
  /// <summary>
  /// Interaction logic for TabDisplayView.xaml
  /// </summary>
  public partial class TabDisplayView : UserControl
  {
    #region [Constructor]
    public TabDisplayView()
    {
      this.InitializeComponent();
    }
    #endregion [Constructor]
  }
}
