/*
 * Prism pub/sub event whose payload pairs a bool selection state with a TopNavButton filter. The
 * payload can also carry an optional property name and sender, and both constructors forward
 * everything unchanged to GenericChangedEventArgs.
 */
using Belrador.Common.Modules.TopNavBar.Enums;
using Belrador.MVVM.Events;
using Prism.Events;

namespace Belrador.Common.Modules.TopNavBar.Events
{
    public class TopNavBarItemIsSelectedEvent : PubSubEvent<TopNavBarItemIsSelectedEventArgs>
    {
    }

    public class TopNavBarItemIsSelectedEventArgs : GenericChangedEventArgs<bool, TopNavButton>
    {
        #region Constructors

        public TopNavBarItemIsSelectedEventArgs()
            : base()
        {
        }

        public TopNavBarItemIsSelectedEventArgs(bool value, TopNavButton filter, string propertyName = null, object sender = null)
            : base(value, filter, propertyName, sender)
        {
        }

        #endregion Constructors
    }
}
