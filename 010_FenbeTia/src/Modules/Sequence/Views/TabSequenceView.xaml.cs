/*
 * Code-behind for the sequence tab, whose XAML hosts one SequenceView; the constructor only loads
 * that markup.
 */
#region Using Directives

using System.Windows.Controls;

#endregion Using Directives

namespace FenbeTia.Modules.Sequence.Views
{
    /// <summary>
    /// Interaction logic for TabSequenceView.xaml
    /// </summary>
    public partial class TabSequenceView : UserControl
    {
        public TabSequenceView()
        {
            InitializeComponent();

        }
    }
}
