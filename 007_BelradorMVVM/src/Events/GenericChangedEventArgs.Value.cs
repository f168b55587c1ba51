/*
 * Event arguments that carry a value and an optional sender alongside the name of the changed
 * property; the single-type-argument form of GenericChangedEventArgs, with no filter.
 */
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Events
{
    public abstract class GenericChangedEventArgs<TValue> : PropertyChangedEventArgs, IGenericChangedEventArgs<TValue>
    {
        #region Constructors
        public GenericChangedEventArgs() : base() { }

        public GenericChangedEventArgs(TValue value, [CallerMemberName] string propertyName = null, object sender = null)
            : base(propertyName)
        {
            Sender = sender;
            Value = value;
        }
        #endregion Constructors

        #region Properties
        public virtual object Sender { get; private set; }
        public virtual TValue Value { get; private set; }
        #endregion Properties
    }
}
