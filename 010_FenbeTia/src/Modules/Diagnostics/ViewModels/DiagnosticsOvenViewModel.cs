/*
 * Exposes four commands that open and close the oven and call the robot's MoveToOven and
 * RemoveFromOven, both with the fixed position name B1. All four share one CanExecute tied to the
 * instrument's IsCommunicating flag, and each communication event makes them re-query it. Robot
 * exceptions are caught and their messages are published to the status area. A public
 * parameterless constructor exists for designers and leaves the instrument, the publisher and the
 * commands null.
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
    /// ViewModel to control the oven robot
    /// </summary>
    public class DiagnosticsOvenViewModel : BelradorViewModelBase, IDisposable
    {
        //-------------------------------------------------------------
        #region Field(s)
        //-------------------------------------------------------------
        ErrorPublisher _ErrorPublisher;
        /// <summary>
        /// Null when built by the parameterless constructor, which makes CanExecute return false.
        /// </summary>
        Instrument _Instrument;
        /// <summary>
        /// Set once by Dispose(bool), so repeated calls do nothing.
        /// </summary>
        bool _Disposed = false;
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Constructor(s)
        //-------------------------------------------------------------
        /// <summary>
        /// Required for designer views
        /// </summary>
        public DiagnosticsOvenViewModel()
            : base(null)
        { }
        //-------------------------------------------------------------
        internal DiagnosticsOvenViewModel(EventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator)
        {
            // Unlike the designer constructor, this one has no design-time check; it wires the
            // instrument, the publisher and the subscription unconditionally.
            _Instrument = instrument;
            _ErrorPublisher = new ErrorPublisher(eventAggregator, "DiagnosticsOvenViewModel");
            SubscribeToEvents();

            // All four commands share CanExecute, so they are enabled and disabled together.
            OpenOvenCommand = new BelradorCommand(OpenOvenExecute, CanExecute);
            CloseOvenCommand = new BelradorCommand(CloseOvenExecute, CanExecute);
            MoveToOvenCommand = new BelradorCommand(MoveToOvenExecute, CanExecute);
            RemoveFromOvenCommand = new BelradorCommand(RemoveFromOvenExecute, CanExecute);
        }
        //-------------------------------------------------------------
        bool CanExecute(object arg)
        {
            if (_Instrument == null)
            {
                return false;
            }
            // Commands are enabled only while the instrument reports it is communicating; the
            // value is read fresh on every re-query.
            return _Instrument.IsCommunicating;
        }
        //-------------------------------------------------------------
        void CloseOvenExecute(object obj)
        {
            // Robot exceptions are caught and their message published instead of reaching the
            // command invoker.
            try
            {
                _Instrument.Robot.CloseOven();
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        //-------------------------------------------------------------
        void CommunicationEventCallBack(MultiUnicardCommunicationEventArgs obj)
        {
            // The event payload is unused; raising CanExecuteChanged makes bound controls call
            // CanExecute again.
            OpenOvenCommand.RaiseCanExecuteChanged();
            CloseOvenCommand.RaiseCanExecuteChanged();
            MoveToOvenCommand.RaiseCanExecuteChanged();
            RemoveFromOvenCommand.RaiseCanExecuteChanged();
        }
        //-------------------------------------------------------------
        void MoveToOvenExecute(object obj)
        {
            try
            {
                // Always targets the position named B1; the command parameter is ignored.
                _Instrument.Robot.MoveToOven("B1");
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        //-------------------------------------------------------------
        void OpenOvenExecute(object obj)
        {
            try
            {
                _Instrument.Robot.OpenOven();
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        //-------------------------------------------------------------
        void RemoveFromOvenExecute(object obj)
        {
            try
            {
                // Uses the same B1 name as MoveToOvenExecute; the command parameter is ignored
                // here as well.
                _Instrument.Robot.RemoveFromOven("B1");
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        //-------------------------------------------------------------
        void SubscribeToEvents()
        {
            // With no aggregator, as in the designer constructor, nothing is subscribed and
            // UnsubscribeFromEvents likewise returns early.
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
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Commands
        //-------------------------------------------------------------
        public BelradorCommand CloseOvenCommand { get; private set; }
        public BelradorCommand MoveToOvenCommand { get; private set; }
        public BelradorCommand OpenOvenCommand { get; private set; }
        public BelradorCommand RemoveFromOvenCommand { get; private set; }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region IDisposable
        //-------------------------------------------------------------
        ~DiagnosticsOvenViewModel()
       {
           // The finalizer path only clears the publisher reference; unsubscribing is left to the
           // explicit Dispose.
           Dispose(false);
       }
       public void Dispose()
       {
           Dispose(true);
           // Suppresses the finalizer because the explicit call has already done all the cleanup.
           GC.SuppressFinalize(this);
       }
       public virtual void Dispose(bool disposing)
       {
           // Repeated calls return here after the first.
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
