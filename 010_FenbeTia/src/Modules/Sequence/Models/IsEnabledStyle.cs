/*
 * Picks one of two assignable row styles by a SequenceItem's IsEnabled flag, so enabled and
 * disabled sample rows can look different.
 */
using System.Windows;
using System.Windows.Controls;


namespace FenbeTia.Modules.Sequence.Models
{
  public class IsEnabledStyle : StyleSelector
  {
    public System.Windows.Style IsEnabled { get; set; }

    public System.Windows.Style IsNotEnabled { get; set; }
    
    public override System.Windows.Style SelectStyle(object item, DependencyObject container)
    {
      SequenceItem currentItem = item as SequenceItem;
      // Anything that is not a SequenceItem, including null, gets the enabled style.
      if (currentItem == null)
      {
        return IsEnabled;
      }

      if (currentItem.IsEnabled)
      {
        return IsEnabled;
      }
      else
      {
        return IsNotEnabled;
      }
    }
  }
}
