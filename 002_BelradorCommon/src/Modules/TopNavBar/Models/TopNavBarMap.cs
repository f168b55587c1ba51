/*
 * Ordered list of button maps that can start empty, take a given list, or be built from nav bar
 * items by reading each item's Button, Index and IsSelectedName; a null item sequence gives an
 * empty map.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Belrador.Common.Modules.TopNavBar.Interfaces;

namespace Belrador.Common.Modules.TopNavBar.Models
{
    public sealed class TopNavBarMap : Collection<TopNavButtonMap>
    {
        public TopNavBarMap()
            : base() { }

        public TopNavBarMap(IList<TopNavButtonMap> buttonMaps)
            : base(buttonMaps) { }

        public TopNavBarMap(IEnumerable<ITopNavBarItem> topNavBarItems)
        {
            if (topNavBarItems == null)
                return;

            foreach (ITopNavBarItem item in topNavBarItems)
                Add(new TopNavButtonMap(item));
        }
    }
}
