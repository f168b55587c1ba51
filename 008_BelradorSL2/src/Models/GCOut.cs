/*
 * A bool-valued component tied to GCOutEvent and GCOutEventArgs; it adds only a constructor, so
 * all value and event handling is inherited.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

using Prism.Events;


namespace Belrador.SL2.Models
{
    internal class GCOut : ComponentValue<GCOutEvent, GCOutEventArgs, bool>
    {
        #region Constructors

        public GCOut(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        { }

        #endregion Constructors
    }
}
