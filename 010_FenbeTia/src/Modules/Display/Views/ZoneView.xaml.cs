/*
 * Code-behind for a single zone view, which holds no logic beyond loading its XAML layout.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Display.Views
{
  /// <summary>
  /// Interaction logic for ZoneView.xaml
  /// </summary>
  public partial class ZoneView : UserControl
  {
    #region [Constructor] public
    public ZoneView()
    {
      // This call is required by the designer.
      this.InitializeComponent();
    }
    #endregion [Constructor] public
  }
}
