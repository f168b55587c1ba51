/*
 * A bool-valued component tied to GCInEvent and GCInEventArgs; storing values and publishing come
 * entirely from the ComponentValue base.
 */
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

using Prism.Events;


namespace Belrador.SL2.Models
{
    internal class GCIn : ComponentValue<GCInEvent, GCInEventArgs, bool>
    {
        #region Constructors

        public GCIn(EventAggregator eventAggregator, byte boardNumber, string key, string name)
            : base(eventAggregator, boardNumber, key, name)
        { }

        #endregion Constructors
    }
}
