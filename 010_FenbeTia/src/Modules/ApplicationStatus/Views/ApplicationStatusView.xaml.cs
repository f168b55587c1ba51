/*
 * Code-behind for the application status view; its constructor only loads the XAML-defined
 * content.
 */
using System.Windows.Controls;

namespace FenbeTia.Modules.ApplicationStatus.Views
{
    public partial class ApplicationStatusView : UserControl
    {
        public ApplicationStatusView() { InitializeComponent(); }
    }
}
