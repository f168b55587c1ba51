/*
 * Lists the robot's tray, fixed and oven positions and offers commands to send the robot to a
 * named position, home it, or jog it relative along X or Y. The Positions collection is filled
 * from a ConfigurationSub and updated whenever that object reports a change to tray,
 * fixed-position or oven settings. The view binds to the collection through its default
 * ICollectionView. The commands share one CanExecute tied to IsCommunicating and are re-queried on
 * each communication event, and robot exceptions are reported to the status area. Dispose removes
 * both the configuration and the communication subscriptions.
 */
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Belrador.MVVM.Commands;
using Belrador.MVVM.Modules.ApplicationStatus.Publishers;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SLX.Events;
using FenbeTia.Models.Instruments;
using FenbeTia.Modules.Configuration.ViewModels;
using Prism.Events;
using System;
using System.ComponentModel;
using System.Windows.Data;

namespace FenbeTia.Modules.Diagnostics.ViewModels
{
    /// <summary>
    /// Diagnostic ViewModel providing information and control of the positions
    /// </summary>
    public class DiagnosticsPositionViewModel : BelradorViewModelBase, IDisposable
    {
        //-------------------------------------------------------------
        #region Field(s)
        //-------------------------------------------------------------
        ErrorPublisher _ErrorPublisher;
        bool _Disposed = false;
        /// <summary>
        /// Default view from CollectionViewSource, created once in the constructor; WPF returns the
        /// same default view to any other binding on the same collection.
        /// </summary>
        ICollectionView _PositionsCollectionView;
        Instrument _Instrument;
        /// <summary>
        /// Bindable flag; changes raise PropertyChanged through SetProperty.
        /// </summary>
        bool _IsFixedEnabled;
        Positions _PositionsCollection;
        Position _SelectedItem;
        /// <summary>
        /// Supplies the tray assignments, fixed-position switches and oven type; its
        /// PropertyChanged drives ConfigSub_PropertyChanged.
        /// </summary>
        ConfigurationSub _ConfigSub;
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Constructor(s)
        //-------------------------------------------------------------
        /// <summary>
        /// Required for design time views or XamlReader
        /// </summary>
        public DiagnosticsPositionViewModel()
            : base(null)
        {
            // Whether or not it is design time, this constructor sets nothing: the commands, the
            // collection and the subscriptions all stay null.
            if (IsDesignTime) { return; }
        }
        //-------------------------------------------------------------
        internal DiagnosticsPositionViewModel(EventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator)
        {
            _ErrorPublisher = new ErrorPublisher(eventAggregator, "DiagnosticsPositionViewModel");
            // ConfigSub must exist before SubscribeToEvents, which attaches to its
            // PropertyChanged.
            _ConfigSub = new ConfigurationSub(eventAggregator);
            SubscribeToEvents();
            var positions = new Positions();
            PositionsCollection = positions;
            // The collection is emptied and then given the two trays from configuration;
            // fixed and oven positions are applied from the current settings and again when a
            // later IsFixed or OvenType change arrives.
            PositionsCollection.Clear();
            PositionsCollection.SetTrayA(_ConfigSub.TrayA);
            PositionsCollection.SetTrayB(_ConfigSub.TrayB);
            ConfigSub_PropertyChanged(this, new PropertyChangedEventArgs("OvenType"));
            // Created after the collection is filled, so the view starts with the tray positions
            // already present.
            _PositionsCollectionView = CollectionViewSource.GetDefaultView(PositionsCollection);
            _Instrument = instrument;

            PositionCommand = new BelradorCommand(PositionExecute, CanExecute);
            HomeCommand = new BelradorCommand(HomeExecute, CanExecute);
            MoveXRelativeCommand = new BelradorCommand(MoveXRelativeExecute, CanExecute);
            MoveYRelativeCommand = new BelradorCommand(MoveYRelativeExecute, CanExecute);
        }
        //-------------------------------------------------------------
        #region Event handlers
        //-------------------------------------------------------------
        void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property whose name begins with Tray reloads both trays, not only the one that
            // changed.
            if (e.PropertyName.StartsWith("Tray"))
            {//Trays
                PositionsCollection.SetTrayA(_ConfigSub.TrayA);
                PositionsCollection.SetTrayB(_ConfigSub.TrayB);
            }
            // Both checks run independently. Any change to a property starting with IsFixed, or to
            // OvenType, re-applies all three settings together; for example, OvenType Disabled turns
            // oven positions off while C and D follow their own flags.
            if (e.PropertyName.StartsWith("IsFixed") || e.PropertyName == "OvenType")
            {//fixed positions
                if (_ConfigSub.IsFixedCEnabled == true)
                {
                    PositionsCollection.SetIsFixedCEnabled(true);
                }
                else
                {
                    PositionsCollection.SetIsFixedCEnabled(false);
                }
                if (_ConfigSub.IsFixedDEnabled == true)
                {
                    PositionsCollection.SetIsFixedDEnabled(true);
                }
                else
                {
                    PositionsCollection.SetIsFixedDEnabled(false);
                }
                // Any oven type other than Disabled enables the oven positions.
                if (_ConfigSub.OvenType != OvenTypes.Disabled)
                {
                    PositionsCollection.SetOvenPositions(true);
                }
                else
                {
                    PositionsCollection.SetOvenPositions(false);
                }
            }
        }
        //-------------------------------------------------------------
        void CommunicationEventCallBack(MultiUnicardCommunicationEventArgs obj)
        {
            PositionCommand.RaiseCanExecuteChanged();
            HomeCommand.RaiseCanExecuteChanged();
            MoveXRelativeCommand.RaiseCanExecuteChanged();
            MoveYRelativeCommand.RaiseCanExecuteChanged();
        }
        //-------------------------------------------------------------
        bool CanExecute(object arg)
        {
            // False until the constructor assigns the instrument; after that it follows
            // IsCommunicating.
            if (_Instrument == null)
            {
                return false;
            }
            return _Instrument.IsCommunicating;
        }
        //-------------------------------------------------------------
        void HomeExecute(object obj)
        {
            try
            {
                _Instrument.Robot.Home();
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        //-------------------------------------------------------------
        void MoveXRelativeExecute(object obj)
        {
            try
            {
                // The parameter text is parsed with the current culture, and Convert.ToInt32
                // rounds halves to the even neighbour: "2.5" moves 2, "3.5" moves 4 and "-1.7"
                // moves -2. Text that does not parse is ignored with no message.
                double answer;
                if (Double.TryParse(obj.ToString(), out answer))
                {
                    // A value outside the Int32 range throws OverflowException, which the catch
                    // reports; a null parameter throws on ToString and is reported the same way.
                    _Instrument.Robot.MoveXRelative(Convert.ToInt32(answer));
                }
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        //-------------------------------------------------------------
        void MoveYRelativeExecute(object obj)
        {
            try
            {
                // Same parsing and rounding as MoveXRelativeExecute, applied to the Y axis.
                double answer;
                if (Double.TryParse(obj.ToString(), out answer))
                {
                    _Instrument.Robot.MoveYRelative(Convert.ToInt32(answer));
                }
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        //-------------------------------------------------------------
        void PositionExecute(object obj)
        {
            try
            {
                // The parameter's text is passed as the position name; a null parameter throws and
                // is reported.
                _Instrument.Robot.GotoPosition(obj.ToString());
            }
            catch (Exception ex)
            {
                _ErrorPublisher.SetValue(ex.Message);
            }
        }
        //-------------------------------------------------------------
        void SubscribeToEvents()
        {
            // The configuration handler is attached even without an aggregator, so tray updates
            // still arrive in that case.
            _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;
            if (EventAggregator == null) { return; }
            EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Subscribe(CommunicationEventCallBack);
        }
        //-------------------------------------------------------------
        void UnsubscribeFromEvents()
        {
            // Mirrors SubscribeToEvents, so both handlers are removed.
            _ConfigSub.PropertyChanged -= ConfigSub_PropertyChanged;
            if (EventAggregator == null) { return; }
            EventAggregator.GetEvent<MultiUnicardCommunicationEvent>().Unsubscribe(CommunicationEventCallBack);
        }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Commands
        //-------------------------------------------------------------
        public BelradorCommand HomeCommand { get; private set; }
        public BelradorCommand MoveXRelativeCommand { get; private set; }
        public BelradorCommand MoveYRelativeCommand { get; private set; }
        public BelradorCommand PositionCommand { get; private set; }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region Properties
        //-------------------------------------------------------------
        public ICollectionView PositionsCollectionView
        {
            // Fixed at construction with no setter, so a collection assigned later through
            // PositionsCollection is not reflected in this view.
            get { return _PositionsCollectionView; }
        }
        //-------------------------------------------------------------
        public bool IsFixedEnabled
        {
            get { return _IsFixedEnabled; }
            set { SetProperty(ref _IsFixedEnabled, value); }
        }
        //-------------------------------------------------------------
        public Positions PositionsCollection
        {
            get { return _PositionsCollection; }
            set { SetProperty(ref _PositionsCollection, value); }
        }
        //-------------------------------------------------------------
        public Position SelectedItem
        {
            // Bindable selection; SetProperty raises PropertyChanged only when the value changes.
            get { return _SelectedItem; }
            set { SetProperty(ref _SelectedItem, value); }
        }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        #region IDisposable
        //-------------------------------------------------------------
        ~DiagnosticsPositionViewModel()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public virtual void Dispose(bool disposing)
        {
            if (_Disposed) { return; }
            // Handlers are detached only on the explicit Dispose path, not from the finalizer.
            if (disposing)
            {
                UnsubscribeFromEvents();
            }
            _Disposed = true;
        }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------
    }
}
