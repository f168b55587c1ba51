/*
 * Lets a service publish its property values on the message bus, one message per property. Each
 * message's arguments are built from the value, the property name and a sender. A derived class
 * calls CacheInterface with one of its interfaces to record which property names to share.
 * RefreshInterface then republishes the current value of each cached property whose type is
 * exactly TValue. RefreshInterface(Type) does the same directly from an interface without touching
 * the cache. Dispose, or the finalizer, clears the cache and detaches the aggregator, after which
 * raises publish nothing.
 */
using Belrador.MVVM.Events;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Prism.Mvvm;

namespace Belrador.MVVM.Models.Base
{
    /// <summary>
    /// This base class is intended to provide implementations for services that will want to publish 
    /// information on the message bus and also share their properties with the view.  This class
    /// provides derived classes the ability to automatically share their properties with the View
    /// using cached the sharable interface type and property names and giving the derived class a method
    /// to refresh the view on all of the shared properties in the cached interface type.
    /// This also attempts to encapsulate implementation details that aren't generic to services and commands
    /// such as an event can be published when properties are changed using a common mechanism or attribute
    /// overrides like using an event args object with a Filter property that may or may not be needed.  The
    /// implementation allows the derived class to basically customize the classes they are publishing without
    /// the derived class having to reimplement a common message bus functionality.  A purely abstract class could be 
    /// used that used this as an interface if it weren't for some of the caching and automation.
    /// </summary>
    public abstract class GenericPubBindableBase<TEvent, TEventArgs, TValue> : PubBindableBase<TEvent, TEventArgs>, IDisposable
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue>, IPropertyChangedEventArgs, new()
    {
        #region Constructors
        /// <summary>
        /// The cache starts empty; derived classes fill it through CacheInterface.
        /// </summary>
        public GenericPubBindableBase(EventAggregator eventAggregator) : base(eventAggregator)
        {
            _Properties = new List<string>();
        }
        #endregion Constructors

        #region Fields
        /// <summary>
        /// Property names in first-seen order, without duplicates; set to null on disposal.
        /// </summary>
        private List<string> _Properties;
        #endregion Fields

        #region Methods

        /// <summary>
        /// For an interface with Name and Count, where this class exposes both as public
        /// properties, both names are added once; a name this class does not expose publicly is
        /// skipped.
        /// </summary>
        protected void CacheInterface(Type type)
        {
            ValidateType(type);

            // Loop through all of the public properties in the passed type and add them to the instances ShareableProperties cache.
            foreach (var propertyInfo in type.GetProperties())
            {
                var propertyName = propertyInfo.Name;
                var classProperty = GetType().GetProperty(propertyName);
                // Is the propertyName available in the interface implemented by this class?
                if (classProperty != null)
                {
                    // If this requested property doesn't exist already.
                    if (!_Properties.Contains(propertyName))
                        _Properties.Add(propertyName);
                }
            }
        }

        // Publishes the changed event with 
        protected void RaiseOnPropertyChanged(TValue value, [CallerMemberName] string propertyName = null, object sender = null)
        {
            // The arguments are built even when there is no aggregator, so CreateEventArgs runs,
            // and may throw, on every call.
            var eventArgs = CreateEventArgs(value, propertyName, sender);

            bool raiseEvent = this.EventAggregator != null;

            if (raiseEvent)
            {
                // Get the event type specified and publish
                var commandEvent = EventAggregator.GetEvent<TEvent>();
                commandEvent.Publish(eventArgs);
            }
        }

        // Use a property expression...
        protected void RaiseOnPropertyChanged<T>(TValue value, Expression<Func<T>> propertyExpression, object sender = null)
        {
            // For () => Title the name is "Title", taken from the expression rather than from the
            // caller.
            var propName = PropertySupport.ExtractPropertyName(propertyExpression);
            RaiseOnPropertyChanged(value, propName, sender);
        }

        // -- This does the caching and Event Argument initialization.
        protected virtual TEventArgs CreateEventArgs(TValue value,[CallerMemberName] string propertyName = null, object sender = null)
        {
            var arg = new object[]
                          {
                              value, 
                              propertyName, 
                              sender
                          };

            // TEventArgs needs a public constructor whose parameters accept the value, the name
            // and the sender in this order; if none matches, Activator throws
            // MissingMethodException.
            var eventArgs = (TEventArgs)Activator.CreateInstance(typeof(TEventArgs), arg);
            return eventArgs;
        }

        // Refreshes all of the sharable properties ...
        protected void RefreshInterface()
        {
            // Names come from the cache, so nothing is published until CacheInterface has run;
            // after disposal the cache is null.
            foreach (var propertyName in _Properties)
            {
                var propertyInfo = GetType().GetProperty(propertyName);

                if (propertyInfo != null)
                {
                    // Exact type match: with TValue as object, an int or string property is
                    // skipped, because neither type equals object.
                    if (propertyInfo.PropertyType == typeof(TValue))
                    {
                        var bareObject = propertyInfo.GetValue(this);
                        var properTypedValue = (TValue)bareObject;
                        RaiseOnPropertyChanged(properTypedValue, propertyName);
                    }
                }
            }
        }

        // Recache & Refresh the interface...
        protected void RefreshInterface(Type type)
        {
            ValidateType(type);

            // Reads the interface's properties directly and leaves the cache unchanged.
            foreach (var propertyInfo in type.GetProperties())
            {
                var propertyName = propertyInfo.Name;
                var refreshPropInfo = GetType().GetProperty(propertyName);
                if (refreshPropInfo != null)
                {
                    if (refreshPropInfo.PropertyType == typeof(TValue))
                    {
                        var bareObject = refreshPropInfo.GetValue(this);
                        var properTypedValue = (TValue)bareObject;
                        RaiseOnPropertyChanged(properTypedValue, propertyName); // <-- Raise this Instances property instead of the passed in one!                   
                    }
                }
            }
        }

        /// <summary>
        /// Shared guard for CacheInterface and RefreshInterface(Type) that rejects null and any
        /// type that is not an interface.
        /// </summary>
        private void ValidateType(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            if (!type.IsInterface)
                throw new ArgumentException("Only interface types supported.");
        }

        /// <summary>
        /// Destructor in case user forgets to call dispose.
        /// </summary>
        ~GenericPubBindableBase()
        {
            // Passing false tells Dispose(bool) that it is running from the finalizer.
            Dispose(false);
        }

        private bool _Disposed = false;

        /// <summary>
        /// Public dispose method for derived classes that don't override
        /// this dispose method but do override the protected one.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Prevents the finalizer from running once cleanup is done.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose method so as not to leave any stray references around
        /// and interfere with garbage collection that I have control over.  
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing.
            if (_Disposed) return;

            //Managed...
            if (disposing)
            {
                //Dispose orther disposable objects here...
            }
            // Runs on both the Dispose path and the finalizer path, because it releases only this
            // object's own references.
            if (_Properties != null)
            {
                _Properties.Clear();
                _Properties = null;
            }

            //Clear other Event References (weak ref, but still..)
            SetEventAggregator(null);

            _Disposed = true;
        }

        #endregion Methods
    }
}
