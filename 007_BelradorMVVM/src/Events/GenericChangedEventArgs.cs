/*
 * Event arguments that carry a value, a filter and an optional sender alongside the name of the
 * changed property. Every constructor funnels into the four-argument one. That constructor passes
 * the name to PropertyChangedEventArgs and stores the rest in properties that only a constructor
 * can set.
 */
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Events
{
    /// <summary>
    /// This class is intended to be sub-classed to be a generic event
    /// if the only requirement for the event params are to provide a PropertyName, Value, and Sender.
    /// For the propertyName, this class will use the [CallerMemberName] attribute to automatically get
    /// the calling property name for the property it's being used in and the sender is expected to be
    /// passed around with the value it is providing when it publishes the event.
    /// </summary>
    public abstract class GenericChangedEventArgs<TValue,TFilter> : PropertyChangedEventArgs, IGenericChangedEventArgs<TValue, TFilter>
    {
        #region Constructors
        /// <summary>
        /// Chosen for a call with no arguments; it leaves the name empty and Value, Filter and
        /// Sender at their defaults.
        /// </summary>
        public GenericChangedEventArgs() : base() {}
        public GenericChangedEventArgs([CallerMemberName]string propertyName = null)
            : this(default(TValue), default(TFilter), propertyName) { }

        public GenericChangedEventArgs(TValue value, TFilter filter, [CallerMemberName] string propertyName = null)
            : this(value, filter, propertyName, null) { }

        /// <summary>
        /// A call with a single string argument binds to the single-parameter overload above
        /// instead of this one, because C# prefers the candidate that omits no optional parameters;
        /// both leave Value and Filter at their defaults.
        /// </summary>
        public GenericChangedEventArgs([CallerMemberName] string propertyName = null, object sender = null)
            : this(default(TValue), default(TFilter), propertyName, sender) { }
        
        public GenericChangedEventArgs(TValue value , TFilter filter, [CallerMemberName]string propertyName = null, object sender = null) 
            : base(propertyName)
        {
            Sender = sender;
            Value = value;
            Filter = filter;
        }
        #endregion Constructors

        #region Properties
        public virtual object Sender { get; private set; }
        public virtual TValue Value { get; private set; }
        public virtual TFilter Filter { get; private set; }
        #endregion Properties
   

        #region Methods
        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // For example, Value 5 and Filter "Main" give "Value: 5 - Filter: Main"; a null value
            // prints as empty text.
            return string.Format("Value: {0} - Filter: {1}", Value, Filter);
        }
        #endregion Methods
    }

}
