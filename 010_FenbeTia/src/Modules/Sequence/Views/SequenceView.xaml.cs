/*
 * Code-behind for the sequence grid view; the constructor only loads the XAML, which holds one
 * RadGridView named RadGridViewSequence.
 */
#region Using Directives

using System.Windows.Controls;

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
    }
}
#endregion Namespace Definition
