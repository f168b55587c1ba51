/*
 * Publishes the property changes of a data model on the message bus: between StartPublishing and
 * StopPublishing each change of the model is published as a TEventArgs carrying the property's
 * name and new value, and, while rebroadcast is enabled, raised again as this publisher's own
 * PropertyChanged. RepublishAll publishes every property of the model once more.
 */
using System.ComponentModel;
using Belrador.MVVM.Events;
using Prism.Events;

namespace Belrador.MVVM.Models.Base
{
    public abstract class DataModelPublisher<TDataModel, TEvent, TEventArgs, TValue>
        : GenericPubBindableBase<TEvent, TEventArgs, TValue>, IDataModelPublisher<TDataModel>
        where TDataModel : class, INotifyPropertyChanged
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue>, IPropertyChangedEventArgs, new()
    {
        private TDataModel _DataModel;
        private bool _IsRebroadcastEnabled;

        public DataModelPublisher(EventAggregator eventAggregator) : base(eventAggregator) { }

        public void DisableOnPropertyChangedRebroadcast() { _IsRebroadcastEnabled = false; }

        public void EnableOnPropertyChangedRebroadcast() { _IsRebroadcastEnabled = true; }

        public void RepublishAll()
        {
            if (_DataModel == null) return;

            foreach (var propertyInfo in _DataModel.GetType().GetProperties())
                Publish(propertyInfo.Name);
        }

        public new void SetEventAggregator(EventAggregator eventAggregator)
        {
            base.SetEventAggregator(eventAggregator);
        }

        public void StartPublishing(TDataModel dataModel)
        {
            StopPublishing();

            _DataModel = dataModel;
            if (_DataModel != null) _DataModel.PropertyChanged += DataModel_PropertyChanged;
        }

        public void StopPublishing()
        {
            if (_DataModel != null) _DataModel.PropertyChanged -= DataModel_PropertyChanged;
            _DataModel = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) StopPublishing();

            base.Dispose(disposing);
        }

        private void DataModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Publish(e.PropertyName);

            if (_IsRebroadcastEnabled) OnPropertyChanged(e.PropertyName);
        }

        private void Publish(string propertyName)
        {
            var propertyInfo = _DataModel.GetType().GetProperty(propertyName);
            if (propertyInfo == null || propertyInfo.GetIndexParameters().Length > 0) return;

            RaiseOnPropertyChanged((TValue)propertyInfo.GetValue(_DataModel), propertyName, this);
        }
    }
}
