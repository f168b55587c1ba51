// Stand-in for Telerik's GridViewColumn (not served by the package registry here): a WPF data grid column whose cells
// are built by CreateCellElement, told through OnPropertyChanged when it joins a grid.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class GridViewColumn : DataGridColumn
    {
        private GridViewDataControl _DataControl;

        public GridViewDataControl DataControl
        {
            get { return _DataControl; }
            internal set
            {
                _DataControl = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DataControl)));
            }
        }

        public virtual FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            return null;
        }

        public void Refresh()
        {
            DataControl?.Items.Refresh();
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var gridViewCell = cell.Content as GridViewCell ?? new GridViewCell();
            gridViewCell.Content = CreateCellElement(gridViewCell, dataItem);
            return gridViewCell;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }
}
