/*
 * Gives the sequence side panel its commands by reusing the command objects of a SequenceViewModel
 * and a run command passed in, so each panel button and the sequence editor share one instance and
 * one enabled state. The run command starts disabled and is then switched by three sources:
 * completion of start-edit, completion of end-edit, and a communication event from the event
 * aggregator, and whichever fires last decides. Tab-selection notifications set
 * IsSequenceSelected. The subscriptions made in the constructor are removed again on Dispose.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SLX.Events;
using FenbeTia.Infrastructure.Events;
using FenbeTia.Modules.Sequence.Models;
using FenbeTia.Modules.Sequence.ViewModels;
using Prism.Events;
using System;

namespace FenbeTia.Modules.LeftNavBar.ViewModels
{
    public class SequenceNavBarViewModel : SubViewModelBase<TabItemSelectedEvent, TabItemSelectedEventArgs>, IDisposable
    {
        internal SequenceNavBarViewModel(EventAggregator eventAggregator, BelradorCommand startCommand, SequenceViewModel sequenceViewModel)
            : base(eventAggregator, true)
        {
            _EventAggregator = eventAggregator;

            // The run command comes from the caller, so every Enable or Disable made here also
            // changes it for anything else bound to the same instance.
            RunCommand = startCommand;

            NewCommand = sequenceViewModel.NewCommand;

            // The cast means that if SequenceViewModel hides these members with its own, the
            // commands declared on IOViewModelBase<SequenceModel> are the ones bound.
            LoadCommand = ((IOViewModelBase<SequenceModel>)sequenceViewModel).LoadCommand;
            SaveCommand = ((IOViewModelBase<SequenceModel>)sequenceViewModel).SaveCommand;
            ExportCommand = sequenceViewModel.ExportCommand;

            CutCommand = sequenceViewModel.CutCommand;
            CopyCommand = sequenceViewModel.CopyCommand;
            PasteCommand = sequenceViewModel.PasteCommand;

            FillAndIncrementCommand = sequenceViewModel.FillAndIncrementCommand;
            AppendCommand = sequenceViewModel.AppendCommand;
            InsertCommand = sequenceViewModel.InsertCommand;
            DeleteCommand = sequenceViewModel.DeleteCommand;

            AdvanceBlankCommand = sequenceViewModel.AdvanceBlankCommand;
            AdvanceQueCommand = sequenceViewModel.AdvanceQueCommand;

            StartEditCommand = sequenceViewModel.StartEditCommand;
            EndEditCommand = sequenceViewModel.EndEditCommand;

            // Starts disabled, so nothing can be run from the panel until an end-edit completes or
            // a communication event with Value true arrives.
            RunCommand.Disable();

            SubscribeToEvents();
        }

        private bool _Disposed;
        private EventAggregator _EventAggregator;
        private bool _IsSequenceSelected;

        /// <summary>
        /// Must run after the command properties are assigned, since it attaches to
        /// StartEditCommand and EndEditCommand, and a null command there would throw.
        /// </summary>
        private void SubscribeToEvents()
        {
            StartEditCommand.Completed += StartEditCommand_Completed;
            EndEditCommand.Completed += EndEditCommand_Completed;

            // Without an aggregator the communication subscription is skipped, and run is then
            // switched only by the edit commands.
            if (_EventAggregator != null)
                _EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Subscribe(CommunicationChangedEvent);
        }

        /// <summary>
        /// The edit commands belong to the sequence view model, so detaching here stops them
        /// holding this panel and toggling its run command after disposal.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            StartEditCommand.Completed -= StartEditCommand_Completed;
            EndEditCommand.Completed -= EndEditCommand_Completed;

            if (_EventAggregator != null)
                _EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Unsubscribe(CommunicationChangedEvent);
        }

        public BelradorCommand AdvanceBlankCommand { get; private set; }
        public BelradorCommand AdvanceQueCommand { get; private set; }
        public BelradorCommand AppendCommand { get; private set; }
        public BelradorCommand CopyCommand { get; private set; }
        public BelradorCommand CutCommand { get; private set; }
        public BelradorCommand DeleteCommand { get; private set; }
        public BelradorCommand ExportCommand { get; private set; }
        public BelradorCommand FillAndIncrementCommand { get; private set; }
        public BelradorCommand InsertCommand { get; private set; }
        public BelradorCommand StartEditCommand { get; private set; }
        public BelradorCommand EndEditCommand { get; private set; }
        public BelradorCommand LoadCommand { get; private set; }
        public BelradorCommand NewCommand { get; private set; }
        public BelradorCommand PasteCommand { get; private set; }
        public BelradorCommand RunCommand { get; private set; }
        public BelradorCommand SaveCommand { get; private set; }

        public bool IsSequenceSelected
        {
            get { return _IsSequenceSelected; }
            private set { SetProperty(ref _IsSequenceSelected, value); }
        }

        protected override void OnChangeCallBack(TabItemSelectedEventArgs e)
        {
            // One tab-selection event serves all panels, each of which matches only its own
            // property name. For example, an event naming IsSettingsSelected is ignored here.
            if (e.PropertyName != Prism.Mvvm.PropertySupport.ExtractPropertyName(() => IsSequenceSelected))
                return;

            IsSequenceSelected = e.Value;
        }

        private void EndEditCommand_Completed(object sender, EventArgs e)
        {
            RunCommand.Enable();
        }

        private void StartEditCommand_Completed(object sender, EventArgs e)
        {
            RunCommand.Disable();
        }

        private void CommunicationChangedEvent(MultiUnicardCommunicationEventArgs obj)
        {
            // True enables run even while an edit is in progress, and false disables it even after
            // editing has ended.
            if (obj.Value)
                RunCommand.Enable();
            else
                RunCommand.Disable();
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes a repeated Dispose skip unsubscribing, while base.Dispose is still
            // called every time. When disposing is false, the handlers stay attached.
            if (!_Disposed)
            {
                if (disposing)
                    UnsubscribeFromEvents();

                _Disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
