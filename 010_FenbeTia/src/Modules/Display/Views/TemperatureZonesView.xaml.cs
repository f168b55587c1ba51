/*
 * Code-behind for the temperature zones panel, which only initialises the XAML layout.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.Display.Views
{
  /// <summary>
  /// Interaction logic for TemperatureZonesView.xaml
  /// </summary>
  public partial class TemperatureZonesView : UserControl
  {
    #region [Constructor]
    public TemperatureZonesView()
    {
      InitializeComponent();
    }
    #endregion [Constructor]
  }
}
