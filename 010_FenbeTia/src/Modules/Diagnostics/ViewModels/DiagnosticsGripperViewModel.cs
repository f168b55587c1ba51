/*
 * Exposes four commands that raise, lower, switch on and switch off the sample robot's gripper
 * through the shared Instrument. All four share one CanExecute that follows the instrument's
 * IsCommunicating flag. A subscription to the communication event makes bound controls re-query
 * that state whenever the event arrives. Robot exceptions are caught in each command and their
 * messages are sent to the status area through an ErrorPublisher. Dispose must be called to
 * release the publisher and remove the event subscription.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SLX.Events;
using Prism.Events;
using System;
using FenbeTia.Models.Instruments;

namespace FenbeTia.Modules.Diagnostics.ViewModels
{
    /// <summary>
    /// ViewModel that provides manual control of the Sample Robot Gipper.
    /// </summary>
    public class DiagnosticsGripperViewModel : BelradorViewModelBase, IDisposable
    {
        //-------------------------------------------------------------
        #region Field(s)
        //-------------------------------------------------------------
        Instrument _Instrument;
        /// <summary>
        /// Forwards caught exception messages to the application status area; it is disposed and
        /// set to null in Dispose.
        /// </summary>
        ErrorPublisher _ErrorPublisher;
        /// <summary>
        /// Set once by Dispose(bool), so later calls do nothing.
        /// </summary>
        bool _Disposed = false;
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Constructor(s)
        //-------------------------------------------------------------
        internal DiagnosticsGripperViewModel(EventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator)
        {
            // In the designer nothing is wired: there is no instrument and no subscription, and
            // the command properties stay null.
            if (IsDesignTime) { return; }
            _Instrument = instrument;
            SubscribeToEvents();
            _ErrorPublisher = new ErrorPublisher(eventAggregator, "FixedPositionsViewModel");

            // Every command uses the same CanExecute, so all four are enabled or disabled
            // together.
            GripperUpCommand = new BelradorCommand(GripperUpExecute, CanExecute);
            GripperDownCommand = new BelradorCommand(GripperDownExecute, CanExecute);
            GripperOnCommand = new BelradorCommand(GripperOnExecute, CanExecute);
            GripperOffCommand = new BelradorCommand(GripperOffExecute, CanExecute);

        }
        //-------------------------------------------------------------
        void SubscribeToEvents()
        {
            // Without an aggregator no subscription is made, and the commands are never asked to
            // re-query.
            if (EventAggregator == null) { return; }
            EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Subscribe(CommunicationEventCallBack);
        }
        //-------------------------------------------------------------
        void UnsubscribeFromEvents()
        {
            if (EventAggregator == null) { return; }
            EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Unsubscribe(CommunicationEventCallBack);
        }
        //-------------------------------------------------------------
        void CommunicationEventCallBack(MultiUnicardCommunicationEventArgs obj)
        {
            // The event arguments are ignored; each command calls CanExecute again, which reads
            // IsCommunicating from the instrument itself.
            GripperUpCommand.RaiseCanExecuteChanged();
            GripperDownCommand.RaiseCanExecuteChanged();
            GripperOnCommand.RaiseCanExecuteChanged();
            GripperOffCommand.RaiseCanExecuteChanged();
        }
        //-------------------------------------------------------------
        bool CanExecute(object arg)
        {
            // With no instrument the commands stay disabled.
            if (_Instrument == null)
            {
                return false;
            }
            return _Instrument.IsCommunicating;
        }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Commands
        //-------------------------------------------------------------
        public BelradorCommand GripperDownCommand { get; private set; }
        public BelradorCommand GripperOffCommand { get; private set; }
        public BelradorCommand GripperOnCommand { get; private set; }
        public BelradorCommand GripperUpCommand { get; private set; }

        /// <summary>
        /// Lowers the gripper; failures go to the status area through the catch pattern shared by
        /// all four commands.
        /// </summary>
        void GripperDownExecute(object obj)
        {
            // Any exception from the robot is reported as a message instead of being rethrown, so
            // a failed move leaves the screen running.
            try
            {
                _Instrument.Robot.LowerGripper("");
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        void GripperOffExecute(object obj)
        {
            try
            {
                _Instrument.Robot.GripperOff();
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        void GripperOnExecute(object obj)
        {
            try
            {
                _Instrument.Robot.GripperOn();
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        void GripperUpExecute(object obj)
        {
            try
            {
                _Instrument.Robot.RaiseGripper();
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region IDisposable
        //-------------------------------------------------------------
        ~DiagnosticsGripperViewModel()
       {
           Dispose(false);
       }
       public void Dispose()
       {
           Dispose(true);
           // The finalizer would only repeat the flag setting, so it is skipped after an explicit
           // Dispose.
           GC.SuppressFinalize(this);
       }
       public virtual void Dispose(bool disposing)
       {
           // Only the explicit Dispose path disposes the publisher and unsubscribes; the finalizer
           // path just clears the reference and sets the flag.
           if (_Disposed) { return; }
           if (disposing)
           {
               if (_ErrorPublisher != null) { _ErrorPublisher.Dispose(); }
               UnsubscribeFromEvents();
           }
           _ErrorPublisher = null;
           _Disposed = true;
       }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------
    }
}
