/*
 * Code-behind for the fixed-positions tab; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.FixedPositions.Views
{
  /// <summary>
  /// Interaction logic for TabFixedPositionView.xaml
  /// </summary>
  public partial class TabFixedPositionView : UserControl
  {
    #region [Constructor]
    public TabFixedPositionView()
    {
      InitializeComponent();
    }
    #endregion [Constructor]
  }
}
