/*
 * Describes one left navigation entry: its button kind, command and parameter, owning top
 * navigation group, order index, header, and a NameOfIsSelected string.
 */
using Belrador.Common.Modules.LeftNavBar.Enums;

using Belrador.Common.Modules.TopNavBar.Enums;
using Belrador.MVVM.Commands;


namespace Belrador.Common.Modules.LeftNavBar.Models {
    public interface ILeftNavBarItem {
        LeftNavButton Button { get; }
        BelradorCommand Command { get; }
        object CommandParameter { get; }
        TopNavButton Group { get; }
        int Index { get; }
        string NameOfIsSelected { get; }
        string Header { get; }
    }
}
