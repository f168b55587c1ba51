/*
 * Holds the default top nav bar layout as a static map. It lists four buttons, each with an
 * ordering index from 0 to 3 and the name of the property that reports whether it is selected.
 */
using Belrador.Common.Modules.TopNavBar.Enums;
using Belrador.Common.Modules.TopNavBar.Models;

namespace Belrador.Common.Modules.TopNavBar.Constants
{
    public static class LayoutConstants
    {
        #region Accessor Methods

        /// <summary>
        /// The <see cref="TopNavBarMap"/> that belongs to the default LayoutView.
        /// </summary>
        public static TopNavBarMap DEFAULT_MAP = new TopNavBarMap() 
        {
            new TopNavButtonMap(TopNavButton.Home, 0, "IsHomeSelected"),
            new TopNavButtonMap(TopNavButton.View, 1, "IsViewSelected"),
            new TopNavButtonMap(TopNavButton.Method, 2, "IsMethodSelected"),
            new TopNavButtonMap(TopNavButton.Settings, 3, "IsSettingsSelected"),
        };

        #endregion Accessor Methods
    }
}
