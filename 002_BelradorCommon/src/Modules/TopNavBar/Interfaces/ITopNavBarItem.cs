/*
 * Describes one top navigation bar button: its checked and unchecked images, index, first and last
 * flags, default selection, IsSelectedName string, header and TopNavButton kind.
 */
using Belrador.Common.Modules.TopNavBar.Enums;
using System.Windows.Media;

namespace Belrador.Common.Modules.TopNavBar.Interfaces {
    public interface ITopNavBarItem {
        ImageSource ButtonCheckedImage { get; }
        ImageSource ButtonUncheckedImage { get; }
        int Index { get; }
        bool IsFirstButton { get; }
        bool IsLastButton { get; }
        bool IsSelectedByDefault { get; }
        string IsSelectedName { get; }
        string Header { get; }
        TopNavButton Button { get; }
    }
}
