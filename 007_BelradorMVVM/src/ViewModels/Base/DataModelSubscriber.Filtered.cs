/*
 * Keeps a local data model in step with filtered change messages from the bus: a message whose
 * Filter equals this subscriber's has its value written by reflection to the model property it
 * names. The model sits in a DataModelSubscriptionWrapper whose property changes are relayed as
 * this view model's own PropertyChanged, so bindings see bus updates. Construction wraps the model
 * and hooks the relay before subscribing, and Dispose unhooks and releases the wrapper before the
 * base disposes.
 */
using System;
using System.ComponentModel;
using Prism.Events;
using System.Diagnostics;
using System.Reflection;
using Belrador.MVVM.Events;
using Belrador.MVVM.Models;
using Belrador.MVVM.Utils.Reflection;

namespace Belrador.MVVM.ViewModels.Base
{
    public abstract class DataModelSubscriber<TDataModel, TEvent, TEventArgs, TValue, TFilter>
    : SubViewModelBase<TEvent, TEventArgs>
        , IDisposable
        where TDataModel : class, IFileModel<TDataModel>, INotifyPropertyChanged, new()
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue, TFilter>, new()
    {
        

        #region Fields

        private DataModelSubscriptionWrapper<TDataModel> _DataModelWrapper;
        private bool _Disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Has no aggregator and a default filter and never subscribes; the model built by the
        /// chained constructor is then given its factory defaults.
        /// </summary>
        public DataModelSubscriber()
            : this(null, default(TFilter), false)
        {
            // set the factory default
            TDataModel model = this.DataModel;
            model.SetDefaultValues();
        }

        /// <summary>
        /// Starts from a new TDataModel made through its parameterless constructor.
        /// </summary>
        public DataModelSubscriber(EventAggregator eventAggregator, TFilter filter, bool isAutoSubscribe = true)
            : this(eventAggregator, filter, Activator.CreateInstance<TDataModel>(), isAutoSubscribe)
        {
        }

        public DataModelSubscriber
                (
                    EventAggregator eventAggregator,
                    TFilter filter, 
                    TDataModel initialModel,
                    Boolean isAutoSubscribe = true
                )
            : base(eventAggregator, false)
        {
            // The wrapper hooks the model's PropertyChanged and indexes its public properties by
            // name before any message can arrive.
            _DataModelWrapper = new DataModelSubscriptionWrapper<TDataModel>(initialModel);
            this.Filter = filter;
            this.SubscribeToDataModelPropertyChanged();

            // The base was passed false, so subscription happens here, only after the wrapper and
            // Filter exist; messages are then handled on the publishing thread.
            if (isAutoSubscribe) this.SubscribeToEventAggregator(ThreadOption.PublisherThread);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The DataModel that this class will "subscribe" to changes in and bind to for changes on a property name basis.
        /// The DataModel must inherit from IFileModel to be able to create shallow clones that ignore the data contract
        /// property and field exposures.
        /// </summary>
        protected TDataModel DataModel
        {
            get
            {
                return _DataModelWrapper.DataModel;
            }
            private set
            {
                _DataModelWrapper.SetDataModel(value);
            }
        }

        /// <summary>
        /// Controls which change event's this ViewModel will listen to based upon an TFilter equality
        /// with the message's .Filter property.
        /// </summary>
        protected TFilter Filter { get; private set; }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Call's the exposed DataModel.ShallowClone() method to create a
        /// shallow clone object that ignores the properties/fields exposed in a standard DataContractSerializer call.
        /// </summary>
        public TDataModel ShallowCloneOfUnderLyingModel()
        {
            var model = this.DataModel;
            return model.ShallowClone();
        }
        #endregion

        #region Protected

        protected override void OnChangeCallBack(TEventArgs e)
        {
            if (this.DataModel == null) return;

            // Filter.Equals runs before the try block, so for a reference TFilter the Filter must
            // be non-null; a message is applied only when its Filter equals this one by TFilter's
            // own Equals.
            if (!this.Filter.Equals(e.Filter)) return;

            try
            {
                // The map is rebuilt each time the wrapper gets a model, so it lists the current
                // model's runtime properties.
                var dataModelPropertyInfoByName = _DataModelWrapper.DataModelPropertyInfoByName; 

                if (!dataModelPropertyInfoByName.ContainsKey(e.PropertyName))
                {
                    var type = this.DataModel.GetType();

                    throw new Exception
                        (String.Format("The property name {0} does not exist in the property info dictionary of the data model {1} of type {2}",
                                e.PropertyName,
                                type.Name,
                                type.ToString()));
                }

                PropertyInfo propertyInfo = dataModelPropertyInfoByName[e.PropertyName];
                // Writes the value into the named property; if that setter raises PropertyChanged,
                // the change comes back through the wrapper as this view model's own notification.
                ReflectionHelper.SetValue(propertyInfo, this.DataModel, e.Value);
            }
            catch (Exception ex)
            {
                // Inside the try, an unknown name or a failed write is only traced, so it does not
                // propagate out of this callback.
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }

        #endregion

        #region Private

        private void DataModel_PropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Hook's the controllers property changed handler
        /// </summary>
        private void SubscribeToDataModelPropertyChanged()
        {
            if (_DataModelWrapper != null)
                _DataModelWrapper.PropertyChanged += new PropertyChangedEventHandler(DataModel_PropertyChanged);
        }

        /// <summary>
        /// Unhook the handler
        /// </summary>
        private void UnsubscribeFromDataModelPropertyChanged()
        {
            if (_DataModelWrapper != null)
                _DataModelWrapper.PropertyChanged -= new PropertyChangedEventHandler(DataModel_PropertyChanged);
        }

        #endregion

        #region IDisposible
                
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    this.UnsubscribeFromDataModelPropertyChanged();

                    // The relay is unhooked first, then the wrapper detaches from the model by
                    // clearing it.
                    _DataModelWrapper.Dispose();
                }

                _DataModelWrapper = null;


                _Disposed = true;
            }

            // The base is disposed on every call, including repeated ones, since this line sits
            // outside the guard.
            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
