/*
 * Checks the MVVM publishing helpers on a Prism event aggregator. These are a process status
 * publisher, a data model publisher that turns a model's property changes into events, and a file
 * view model that injects its commands when built. Each test subscribes a list to the event first
 * and then compares what arrived, so the order and count of publications are part of what is
 * checked.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Belrador.MVVM.Events;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers;
using Belrador.MVVM.Modules.CommandInjection.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using Prism.Mvvm;
using Xunit;

namespace Belrador.Tests.MVVM
{
    public class PublishTests
    {
        /// <summary>
        /// Prism's SetProperty raises PropertyChanged only when the value actually changes, and
        /// that event is what the data model publisher listens to.
        /// </summary>
        public class CountModel : BindableBase
        {
            private int _Count;
            public int Count { get { return _Count; } set { SetProperty(ref _Count, value); } }
        }

        public class CountChangedEventArgs : GenericChangedEventArgs<object>
        {
            public CountChangedEventArgs() { }
            /// <summary>
            /// CallerMemberName fills in the property name when the caller leaves it out.
            /// </summary>
            public CountChangedEventArgs(object value, [CallerMemberName] string propertyName = null, object sender = null) : base(value, propertyName, sender) { }
        }

        public class CountChangedEvent : PubSubEvent<CountChangedEventArgs> { }

        private class CountPublisher : DataModelPublisher<CountModel, CountChangedEvent, CountChangedEventArgs, object>
        {
            /// <summary>
            /// Enabling rebroadcast makes the publisher raise its own PropertyChanged for model
            /// changes it forwards, which the second test counts.
            /// </summary>
            public CountPublisher(EventAggregator eventAggregator) : base(eventAggregator) { EnableOnPropertyChangedRebroadcast(); }
        }

        private class FileViewModel : IOViewModelBase<CountModel>
        {
            /// <summary>
            /// The two strings are checked below as the Filter and ProcessGroup of each injected
            /// command.
            /// </summary>
            public FileViewModel(EventAggregator eventAggregator) : base(eventAggregator, "Configuration", "Files", true) { }
            /// <summary>
            /// Model is left null, because the command test only builds the view model and never
            /// saves or loads.
            /// </summary>
            protected override CountModel Model { get; set; }
        }

        [Fact]
        public void AProcessStatusReachesSubscribersWithItsProcessAndGroup()
        {
            var eventAggregator = new EventAggregator();
            var received = new List<StatusChangedEventArgs>();
            eventAggregator.GetEvent<StatusChangedEvent>().Subscribe(received.Add);
            var publisher = new ProcessStatusPublisher(eventAggregator, "Sequence", "Run");

            Assert.True(publisher.SetStatus("Heating"));
            // Setting the same status again returns false and publishes nothing. The list
            // therefore holds one "Heating", followed by the null from ClearStatus.
            Assert.False(publisher.SetStatus("Heating"));
            publisher.ClearStatus();

            Assert.Equal(new[] { "Heating", null }, received.ConvertAll(e => e.Value));
            Assert.All(received, e => Assert.Equal("Sequence", e.Filter));
            Assert.All(received, e => Assert.Equal("Run", e.ProcessGroup));
            Assert.Null(publisher.Status);
        }

        [Fact]
        public void ADataModelsChangesArePublishedWhileItIsPublished()
        {
            var eventAggregator = new EventAggregator();
            var received = new List<CountChangedEventArgs>();
            eventAggregator.GetEvent<CountChangedEvent>().Subscribe(received.Add);
            var rebroadcast = new List<string>();
            var publisher = new CountPublisher(eventAggregator);
            publisher.PropertyChanged += (s, e) => rebroadcast.Add(e.PropertyName);
            var model = new CountModel();

            publisher.StartPublishing(model);
            model.Count = 3;
            // RepublishAll sends the current value 3 again without a model change, adding an event
            // but no rebroadcast. After StopPublishing, the change to 4 sends nothing.
            publisher.RepublishAll();
            publisher.StopPublishing();
            model.Count = 4;

            Assert.Equal(new object[] { 3, 3 }, received.ConvertAll(e => e.Value));
            Assert.All(received, e => Assert.Equal("Count", e.PropertyName));
            Assert.Equal(new[] { "Count" }, rebroadcast);
        }

        [Fact]
        public void AFileViewModelInjectsItsFourFileCommands()
        {
            var eventAggregator = new EventAggregator();
            var received = new List<CommandInjectionEventArgs>();
            eventAggregator.GetEvent<CommandInjectionEvent>().Subscribe(received.Add);

            var viewModel = new FileViewModel(eventAggregator);

            // Building the view model alone publishes the four commands, in this order. The last
            // one carries the same SaveCommand object the view model exposes.
            Assert.Equal(new[] { "LoadDefaultCommand", "SaveDefaultCommand", "LoadCommand", "SaveCommand" }, received.ConvertAll(e => e.CommandName));
            Assert.Same(viewModel.SaveCommand, received[3].Value);
            Assert.All(received, e => Assert.Equal("Configuration", e.Filter));
            Assert.All(received, e => Assert.Equal("Files", e.ProcessGroup));
        }
    }
}
