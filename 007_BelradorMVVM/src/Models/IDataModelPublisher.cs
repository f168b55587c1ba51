/*
 * Contract for publishing a data model through a Prism EventAggregator: start and stop publishing
 * a model, toggle rebroadcast of its property changes, and republish everything.
 */
using System.ComponentModel;
using Prism.Events;

namespace Belrador.MVVM.Models
{
    public interface IDataModelPublisher<TDataModel>
        where TDataModel : class, INotifyPropertyChanged
    {
        void DisableOnPropertyChangedRebroadcast();

        void EnableOnPropertyChangedRebroadcast();

        void RepublishAll();

        void StartPublishing ( TDataModel dataModel );

        void StopPublishing();

        void SetEventAggregator(EventAggregator eventAggregator);
    }
}
