/*
 * Code-behind for the display view, which only loads the XAML layout when it is constructed.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Display.Views
{
  /// <summary>
  /// Interaction logic for DisplayView.xaml
  /// </summary>
  public partial class DisplayView : UserControl
  {
    #region [Constructor] public
    public DisplayView()
    {
      InitializeComponent();
    }
    #endregion [Constructor] public
  }
}
