/*
 * A grid column that shows each row's 1-based position in the grid's item list instead of a bound
 * value, and refreshes its cells when items are added, removed, moved or reset so the numbers stay
 * consecutive.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace FenbeTia.Modules.Sequence.Models
{
  public class RowNumberColumn : GridViewColumn
  {
    public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
    {
      // Reuses the cell's existing TextBlock when it has one, instead of building a new element on
      // every call.
      var textBlock = cell.Content as System.Windows.Controls.TextBlock;
      if (textBlock == null)
      {
        textBlock = new System.Windows.Controls.TextBlock();
      }

      if (DataControl == null)
      {
        return textBlock;
      }

      // Index plus one, so the third item (index 2) shows 3.
      textBlock.Text = string.Format("{0}", (DataControl.Items.IndexOf(dataItem) + 1));

      return textBlock;
    }

    protected override void OnPropertyChanged(PropertyChangedEventArgs args)
    {
      base.OnPropertyChanged(args);
      if (args.PropertyName == "DataControl" && DataControl != null && DataControl.Items != null)
      {
        DataItemCollection collection = DataControl.Items;
        collection.CollectionChanged += (s, e) =>
        {
          // Every change but a replace, which shifts no position, triggers Refresh; the handler is
          // attached once DataControl is assigned.
          if (e.Action != NotifyCollectionChangedAction.Replace)
          {
            Refresh();
          }
        };
      }
    }
  }
}
