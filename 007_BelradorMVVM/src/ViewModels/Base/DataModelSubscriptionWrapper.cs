/*
 * Holds the data model of a DataModelSubscriber: relays the model's property changes and keeps the
 * model's properties by name, so that a received change can be written to the property it names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Belrador.MVVM.ViewModels.Base
{
    public sealed class DataModelSubscriptionWrapper<TDataModel> : IDisposable
        where TDataModel : class, INotifyPropertyChanged
    {
        public DataModelSubscriptionWrapper(TDataModel initialModel)
        {
            SetDataModel(initialModel);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public TDataModel DataModel { get; private set; }

        public Dictionary<string, PropertyInfo> DataModelPropertyInfoByName { get; private set; }

        public void SetDataModel(TDataModel dataModel)
        {
            if (DataModel != null) DataModel.PropertyChanged -= DataModel_PropertyChanged;

            DataModel = dataModel;
            DataModelPropertyInfoByName = new Dictionary<string, PropertyInfo>();
            if (dataModel == null) return;

            foreach (var propertyInfo in dataModel.GetType().GetProperties())
                DataModelPropertyInfoByName[propertyInfo.Name] = propertyInfo;
            dataModel.PropertyChanged += DataModel_PropertyChanged;
        }

        public void Dispose()
        {
            SetDataModel(null);
        }

        private void DataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }
}
