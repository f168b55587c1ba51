/*
 * Publishes ConfigurationModel changes as ConfigViewModelChangedEvent through the event
 * aggregator, with the base class's property-changed rebroadcast turned on, which
 * ConfigurationViewModel listens to.
 */
using FenbeTia.Modules.Configuration.Models;
using Belrador.MVVM.Models.Base;
using FenbeTia.Infrastructure.Events;
using Prism.Events;

namespace FenbeTia.Modules.Configuration.ViewModels
{
    public class ConfigurationPub : DataModelPublisher<ConfigurationModel, ConfigViewModelChangedEvent,ConfigViewModelChangedEventArgs, object>
    {
        public ConfigurationPub(EventAggregator eventAggregator) : base(eventAggregator) { EnableOnPropertyChangedRebroadcast(); }
        
    }
}
