/*
 * Declares a Prism pub/sub event whose payload carries a bool plus an optional property name and
 * sender, all handed unchanged to the GenericChangedEventArgs base constructor.
 */
using Belrador.MVVM.Events;
using Prism.Events;

namespace Belrador.Common.Modules.FlowControl.Events
{
    public class ClearFlowRateDisplayEvent : PubSubEvent<ClearFlowRateDisplayEventArgs>
    {
        public ClearFlowRateDisplayEvent() : base()
        {

        }
    }

    public class ClearFlowRateDisplayEventArgs : GenericChangedEventArgs<bool>
    {
        public ClearFlowRateDisplayEventArgs() : base()
        {

        }

        public ClearFlowRateDisplayEventArgs(bool value, string propertyName = null, object sender = null) : base(value, propertyName, sender)
        {

        }
    }
}
