using Belrador.Common.Modules.LeftNavBar.Enums;
using Belrador.Common.Modules.TopNavBar.Enums;
using Belrador.MVVM.Commands;
using System.Collections.Generic;

namespace Belrador.Common.Modules.LeftNavBar.Models
{
    public sealed class LeftNavBarItemParameters : ILeftNavBarItem
    {
        #region Accessor Methods

        /// <summary>
        /// Gets or sets the type of button.
        /// </summary>
        public LeftNavButton Button { get; set; }

        /// <summary>
        /// Gets or sets the sub items of this <see cref="LeftNavBarItem"/>.
        /// </summary>
        public IEnumerable<LeftNavBarItemParameters> SubItems { get; set; }

        /// <summary>
        /// Gets or sets the command to execute when the button is pressed.
        /// </summary>
        public BelradorCommand Command { get; set; }

        /// <summary>
        /// Gets or sets the parameter to send to the command when the button is pressed.
        /// </summary>
        public object CommandParameter { get; set; }

        /// <summary>
        /// Gets or sets the index of this button to determine its order.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the name of the <see cref="LeftNavBarItem.IsSelected"/> property.
        /// </summary>
        public string NameOfIsSelected { get; set; }

        /// <summary>
        /// Gets or sets the Top Nav Bar button that this belongs with.
        /// </summary>
        public TopNavButton Group { get; set; }

        /// <summary>
        /// Gets or sets the displayed text for this button.
        /// </summary>
        public string Header { get; set; }

        #endregion Accessor Methods
    }
}
