/*
 * Event arguments that carry a boolean selection value, with an optional property name and sender
 * passed to GenericChangedEventArgs.
 */
using Belrador.MVVM.Events;

namespace Belrador.Common.Modules.LeftNavBar.Events
{

    public class LeftNavBarItemIsSelectedEventArgs : GenericChangedEventArgs<bool>
    {

        public LeftNavBarItemIsSelectedEventArgs(bool value, string propertyName = null, object sender = null) : base(value, propertyName, sender)
        {

        }

        public LeftNavBarItemIsSelectedEventArgs() : base()
        {

        }
    }
}
