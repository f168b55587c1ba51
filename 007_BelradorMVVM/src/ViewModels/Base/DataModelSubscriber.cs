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
    /// <summary>
    /// This is a generic base class that can be used to subscribe to a PubSubEvent that contains a generic changed event arg.
    /// Inheriting from this class will allow the consumer to handle changes to a specified datamodel base.
    /// </summary>
    /// <typeparam name="TDataModel">Model that is INotifyPropertyChanged but can't be anotated with [DataContract(IsReference = true)]</typeparam>
    /// <typeparam name="TEvent">Event that publishes a TEventArgs type message should be a PubSubEvent`TEventArgs`</typeparam>
    /// <typeparam name="TEventArgs">This is the event args type that will contain a TValue Value along with string PropertyName a sample TEventArgs`TValue` can be found in \Events\Generic\GenericChangedEventArgs`TValue`.cs</typeparam>
    /// <typeparam name="TValue">This is the specific change value type that will be passed whenever a change notification is sent with TEventArgs</typeparam>
    public abstract class DataModelSubscriber<TDataModel, TEvent, TEventArgs, TValue>
    : SubViewModelBase<TEvent, TEventArgs>
        , IDisposable
        where TDataModel : class, IFileModel<TDataModel>, INotifyPropertyChanged, new()
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue>, new()
    {
        #region Fields

        private DataModelSubscriptionWrapper<TDataModel> _DataModelWrapper;
        private bool _Disposed;

        #endregion

        #region Constructors

        public DataModelSubscriber()
            : this(null, false)
        {
            // set the factory default
            TDataModel model = this.DataModel;
            model.SetDefaultValues();
        }

        public DataModelSubscriber(EventAggregator eventAggregator, Boolean isAutoSubscribe = true)
            : this(eventAggregator, Activator.CreateInstance<TDataModel>(), isAutoSubscribe)
        {
        }

        public DataModelSubscriber
                (
                    EventAggregator eventAggregator,
                    TDataModel initialModel,
                    Boolean isAutoSubscribe = true
                )
            : base(eventAggregator, false)
        {
            _DataModelWrapper = new DataModelSubscriptionWrapper<TDataModel>(initialModel);
            this.SubscribeToDataModelPropertyChanged();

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

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Call's the exposed DataModel.ShallowClone() method to create a
        /// shallow clone object that ignores the properties/fields exposed in a standard DataContractSerializer call.
        /// </summary>
        public virtual TDataModel ShallowCloneOfUnderLyingModel()
        {
            var model = this.DataModel;
            return model.ShallowClone();
        }
        #endregion

        #region Protected

        protected override void OnChangeCallBack(TEventArgs e)
        {
            if (this.DataModel == null) return;

            try
            {
                var dataModelKeysOfNames = _DataModelWrapper.DataModelPropertyInfoByName; 

                if (!dataModelKeysOfNames.ContainsKey(e.PropertyName))
                {
                    var type = this.DataModel.GetType();

                    throw new Exception
                        (String.Format("The property name {0} does not exist in the property info dictionary of the data model {1} of type {2}",
                                e.PropertyName,
                                type.Name,
                                type.ToString()));
                }

                PropertyInfo propertyInfo = dataModelKeysOfNames[e.PropertyName];
                ReflectionHelper.SetValue(propertyInfo, this.DataModel, e.Value);
            }
            catch (Exception ex)
            {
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

                    _DataModelWrapper.Dispose();
                }

                _DataModelWrapper = null;


                _Disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
