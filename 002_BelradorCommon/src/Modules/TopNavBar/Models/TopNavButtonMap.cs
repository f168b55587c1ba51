/*
 * Records the button kind, sort index and name of one nav bar entry. The parameterless form gives
 * Custom, 0 and "None", and the item form reads these values from an ITopNavBarItem, which must
 * not be null.
 */
using Belrador.Common.Modules.NavBar.Models;
using Belrador.Common.Modules.TopNavBar.Enums;
using Belrador.Common.Modules.TopNavBar.Interfaces;

namespace Belrador.Common.Modules.TopNavBar.Models
{
    public sealed class TopNavButtonMap : ButtonMapBase<TopNavButton>
    {
        public TopNavButtonMap()
            : base(TopNavButton.Custom, 0, "None") { }

        public TopNavButtonMap(TopNavButton button, int index, string name)
            : base(button, index, name) { }

        public TopNavButtonMap(ITopNavBarItem topNavBarItem)
            : base(topNavBarItem.Button, topNavBarItem.Index, topNavBarItem.IsSelectedName) { }
    }
}
