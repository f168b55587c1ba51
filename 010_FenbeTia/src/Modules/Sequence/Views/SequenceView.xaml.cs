/*
 * Code-behind for the sequence grid view. The XAML holds one RadGridView named RadGridViewSequence;
 * its selection is copied into the view model's SelectedItems, on which cut, copy, paste, delete,
 * insert and advance act, and its edits run the view model's start-edit and end-edit commands.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows.Controls;
using FenbeTia.Modules.Sequence.Models;
using FenbeTia.Modules.Sequence.ViewModels;

#endregion Using Directives

#region Namespace Definition

namespace FenbeTia.Modules.Sequence.Views
{
    /// <summary>
    /// Interaction logic for SequenceView.xaml
    /// </summary>
    public partial class SequenceView : UserControl
    {
        public SequenceView()
        {
            InitializeComponent();
        }

        private void RadGridViewSequence_SelectionChanged(object sender, EventArgs e)
        {
            var viewModel = DataContext as SequenceViewModel;
            if (viewModel == null) return;

            viewModel.SelectedItems.Clear();
            foreach (var item in RadGridViewSequence.SelectedItems.OfType<SequenceItem>())
                viewModel.SelectedItems.Add(item);
        }

        private void RadGridViewSequence_BeginningEdit(object sender, EventArgs e)
        {
            var viewModel = DataContext as SequenceViewModel;
            if (viewModel != null) viewModel.StartEditCommand.Execute(null);
        }

        private void RadGridViewSequence_CellEditEnding(object sender, EventArgs e)
        {
            var viewModel = DataContext as SequenceViewModel;
            if (viewModel != null) viewModel.EndEditCommand.Execute(null);
        }
    }
}
#endregion Namespace Definition
