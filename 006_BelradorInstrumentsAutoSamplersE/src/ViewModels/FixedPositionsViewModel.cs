/*
 * Edits the autosampler's taught tray positions by comparing the robot's live X/Y/Z coordinates
 * with each tray's factory positions and saving the overrides. Position events from the event
 * aggregator update the current coordinates, and the robot commands jog the arm or send it to the
 * selected position. Applying a position converts the live step counts, checks them against that
 * position's factory point and writes the result into both the model and the view's custom list.
 * The current list holds factory positions from the trays the configuration enables.
 * SyncCollections then puts custom overrides in place of matching entries, so every edit path ends
 * by calling it.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Publishers;
using Belrador.MVVM.ViewModels.Base;
using Belrador.Instruments.AutoSamplers.E7650.Models;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Prism.Events;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Belrador.MVVM.Commands;
using Belrador.Instruments.AutoSamplers.E7650.Controllers;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Directories;
using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
using System.Diagnostics;


namespace Belrador.Instruments.AutoSamplers.E7650.ViewModels
{
    public class FixedPositionsViewModel : IOViewModelBase<FixedPositionsModel>
    {    
        #region Constants

        /// <summary>
        /// Largest allowed distance on each axis between an applied point and its factory point, in
        /// the units that StepsToInches returns.
        /// </summary>
        private const double RANGE = 0.2;

        #endregion // Constants

        #region Constructors

		/// <summary>
		/// Builds the view model without an event aggregator or robot, so no position events are
		/// subscribed and the command properties stay unset.
		/// </summary>
		public FixedPositionsViewModel()
			: base()
        {
            // Initialize must run first because it creates the Model that LoadDefaultFile fills;
            // UpdatedCustomPositions then copies the loaded model entries into the view list.
            Initialize();
            LoadDefaultFile();
            UpdatedCustomPositions();
        }

        public FixedPositionsViewModel(EventAggregator eventAggregator, RobotCommands robot)
			: base()
        {
            _Robot = robot;

            Initialize(eventAggregator);
            // Subscribing needs _EventAggregator, which Initialize stores, so the order of these
            // two calls matters.
            SubscribeToEvents();
            LoadDefaultFile();
            UpdatedCustomPositions();

            // These three predicates test SelectedPosition, so the PropertyChanged handler raises
            // CanExecuteChanged on them whenever the selection changes.
            ClearCommand = new BelradorCommand(ClearExecute, x => SelectedPosition != null);
            ApplyPositionCommand = new BelradorCommand(ApplyPositionExecute, x => SelectedPosition != null, true);
            MoveToSelectedCommand = new BelradorCommand(MoveToSelectedExecute, x => SelectedPosition != null);
            MoveXRelativeCommand = new BelradorCommand(MoveXRelativeExecute);
            MoveYRelativeCommand = new BelradorCommand(MoveYRelativeExecute);
            DeleteCommand = new BelradorCommand(DeleteExecute, true);
            RaiseGripperCommand = new BelradorCommand(RaiseGripperExecute);
            LowerGripperCommand = new BelradorCommand(LowerGripperExecute);
        }

        #endregion // Constructors

        #region Properties

        public BelradorCommand ApplyPositionCommand { get; private set; }

        public BelradorCommand ClearCommand { get; private set; }

        public ICollectionView CurrentPositionsView
        {
            get { return _CurrentPositionsView; }
        }

        public int CurrentX
        {
            get { return _CurrentX; }
            private set { SetProperty(ref _CurrentX, value); }
        }

        public int CurrentY
        {
            get { return _CurrentY; }
            private set { SetProperty(ref _CurrentY, value); }
        }

        public int CurrentZ
        {
            get { return _CurrentZ; }
            private set { SetProperty(ref _CurrentZ, value); }
        }

        public ObservableCollection<Position> CustomPositions
        {
            get { return _CustomPositions; }
        }

        public ICollectionView CustomPositionsView
        {
            get { return _CustomPositionsView; }
        }

        public BelradorCommand DeleteCommand { get; private set; }

        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            private set { SetProperty(ref _ErrorMessage, value); }
        }

        public BelradorCommand LowerGripperCommand { get; private set; }

        public BelradorCommand MoveToSelectedCommand { get; private set; }

        public BelradorCommand MoveXRelativeCommand { get; private set; }

        public BelradorCommand MoveYRelativeCommand { get; private set; }

        public BelradorCommand RaiseGripperCommand { get; private set; }

        public Position SelectedPosition
        {
            get { return _SelectedPostion; }
            set { SetProperty(ref _SelectedPostion, value); }
        }

        protected override FixedPositionsModel Model
        {
            get { return _Model; }
            set { SetProperty(ref _Model, value); }
        }

        #endregion // Properties

        #region Members

        /// <summary>
        /// Loads the saved positions file if it exists; otherwise the model is reset to its
        /// defaults and written out as a new default file. Any exception is written to debug output
        /// and shown through ErrorMessage instead of being thrown.
        /// </summary>
        public void LoadDefaultFile()
        {
            try
            {
                if (DoesDefaultFileExist())
                    LoadDefaultExecute(null);
                else
                {
                    Model.SetDefaultValues();
                    SaveDefaultExecute(null);
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                Debug.WriteLine(e.StackTrace);
                ErrorMessage = e.Message;
            }
        }

        /// <summary>
        /// Stores the configuration and rebuilds the current list from the trays it enables;
        /// UpdateCurrentPositions reads _Config, so this must be called before anything that relies
        /// on it.
        /// </summary>
        public void SetConfig(IConfiguration config)
        {
            _Config = config;
            UpdateCurrentPositions();
        }

        /// <summary>
        /// Copies a tray's positions into the current list, skipping any that Contains reports
        /// already present. With an index, each item is inserted at that same slot, so they end up
        /// reversed: inserting A then B at 3 leaves B at 3 and A at 4.
        /// </summary>
        private void AddToCurrentPositions(TrayBase collection, int index = -1)
        {
            // For a FixedPositions tray, the first entry of a freshly built FixedPositions tray is
            // removed from the passed tray before copying.
            if (collection is FixedPositions)
                collection.Remove(new FixedPositions()[0]);

            foreach (var item in collection)
            {
                // no duplicates
                if (_CurrentPositions.Contains(item)) continue;

                if (index >= 0)
                    _CurrentPositions.Insert(index, item);
                else
                    _CurrentPositions.Add(item);
            }
        }

        /// <summary>
        /// Replaces the entry with the same Name and Tray in place so list order is kept, or
        /// appends when none matches.
        /// </summary>
        private void AddToCustomPositions(Position data)
        {
            var index = _CustomPositions.ToList().FindIndex(
                x => x.Name == data.Name && x.Tray == data.Tray);

            if (index >= 0)
            {
                _CustomPositions.RemoveAt(index);
                _CustomPositions.Insert(index, data);
            }
            else
                _CustomPositions.Add(data);
        }

        /// <summary>
        /// Same replace-or-append rule as AddToCustomPositions, applied to the model's PositionData
        /// list that gets saved.
        /// </summary>
        private void AddToModelCollection(PositionData data)
        {
            var index = Model.CustomPositions.ToList().FindIndex(
                x => x.Name == data.Name && x.Tray == data.Tray);

            if (index >= 0)
            {
                Model.CustomPositions.RemoveAt(index);
                Model.CustomPositions.Insert(index, data);
            }
            else
                Model.CustomPositions.Add(data);
        }

        /// <summary>
        /// Builds a view Position and a model PositionData from the same live coordinates,
        /// converted from steps by StepsToInches.
        /// </summary>
        private void ApplyPositionExecute(object obj)
        {
            var data = new Position(SelectedPosition.Tray, SelectedPosition.Name, new Point(
                IntExtensions.StepsToInches(CurrentX), IntExtensions.StepsToInches(CurrentY)));

            var posData = new PositionData(SelectedPosition.Tray, SelectedPosition.Name, new Point(
                IntExtensions.StepsToInches(CurrentX), IntExtensions.StepsToInches(CurrentY)));

            // Accepts the point only when both axes lie within RANGE of the factory point: for a
            // factory X of 1.0, values from 0.8 to 1.2 pass and 1.25 fails.
            if (IsInRange(data, RANGE))
            {
                AddToModelCollection(posData);
                AddToCustomPositions(data);
                // SyncCollections swaps the new object into the current list, and selecting it
                // afterwards makes the selection refer to the instance now shown.
                SyncCollections();
                SelectedPosition = data;
                RequireSave = true;
            }
            else
                ErrorMessage = "VALUE OUT OF RANGE";
        }

        private void ClearExecute(object obj)
        {
            SelectedPosition = null;
            ErrorMessage = string.Empty;
        }

        /// <summary>
        /// Removes the position, matched by Name and Tray, from the custom list, the model list and
        /// the current list.
        /// </summary>
        private void DeleteExecute(object obj)
        {
            var data = obj as Position;

            if (data != null)
            {
                var index = _CustomPositions.ToList().FindIndex(
                    x => x.Name == data.Name && x.Tray == data.Tray);

                if (index >= 0)
                    _CustomPositions.RemoveAt(index);

                index = Model.CustomPositions.ToList().FindIndex(
                    x => x.Name == data.Name && x.Tray == data.Tray);

                if (index >= 0)
                    Model.CustomPositions.RemoveAt(index);

                index = _CurrentPositions.ToList().FindIndex(
                    x => x.Name == data.Name && x.Tray == data.Tray);

                if (index >= 0)
                {
                    _CurrentPositions.RemoveAt(index);
                    // Rebuilding at the freed index re-adds entries from enabled trays that
                    // Contains no longer finds, so the factory entry can return to the same slot;
                    // custom overrides are then re-applied.
                    UpdateCurrentPositions(index);
                }
            }
        }

        /// <summary>
        /// Responds only to SelectedPosition changes. It records the selection's index in the
        /// current list, matched by Name alone, or -1 when nothing is selected, and clears any
        /// stale error.
        /// </summary>
        private void FixedPositionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Prism.Mvvm.PropertySupport.ExtractPropertyName(() => SelectedPosition))
            {
                if (SelectedPosition == null)
                    _SelectedIndex = -1;
                else
                {
                    _SelectedIndex = _CurrentPositions.ToList().FindIndex(
                        x => x.Name == SelectedPosition.Name);

                    ErrorMessage = string.Empty;
                }

                ApplyPositionCommand.RaiseCanExecuteChanged();
                MoveToSelectedCommand.RaiseCanExecuteChanged();
                ClearCommand.RaiseCanExecuteChanged();
            }
        }

        private void Initialize(EventAggregator eventAggregator = null)
        {
            // The publisher is created even when eventAggregator is null, as happens with the
            // default constructor.
            _ErrorPublisher = new ErrorPublisher(eventAggregator, "FixedPositionsViewModel", "Default");

            Model = new FixedPositionsModel();
            _CustomPositions = new ObservableCollection<Position>();
            // GetDefaultView returns the shared default view for the collection, so bindings to
            // the collection and to this property see the same sorting and current item.
            _CustomPositionsView = CollectionViewSource.GetDefaultView(_CustomPositions);

            _CurrentPositions = new ObservableCollection<Position>();
            // Seeds the current list with the always-present FixedPositions tray before any
            // configuration is set.
            AddToCurrentPositions(new FixedPositions());
            _CurrentPositionsView = CollectionViewSource.GetDefaultView(_CurrentPositions);

            if (eventAggregator != null)
                _EventAggregator = eventAggregator;

            // Extension and folder read by the inherited default-file members that LoadDefaultFile
            // calls.
            DefaultExtension = "7650.Positions";
            DefaultFolder = Paths.GetPaths().Configuration;
        }

        /// <summary>
        /// Picks a freshly built factory tray for the position's tray type; any other tray type
        /// counts as out of range.
        /// </summary>
        private bool IsInRange(Position data, double range)
        {
            TrayBase tray;

            switch (data.Tray)
            {
                case TrayOptions.FixedCPositions:
                    tray = new FixedCPositions();
                    break;
                case TrayOptions.FixedDPositions:
                    tray = new FixedDPositions();
                    break;
                case TrayOptions.FixedOvenPositions:
                    tray = new FixedOvenPositions();
                    break;
                case TrayOptions.FixedPositions:
                    tray = new FixedPositions();
                    break;
                default:
                    return false;
            }

            // Looks up the factory position with the same name within that tray.
            var target = tray[tray.ToList().FindIndex(x => x.Name == data.Name)];

            if (target.Point.X + range < data.Point.X || target.Point.X - range > data.Point.X)
                return false;
            else if (target.Point.Y + range < data.Point.Y || target.Point.Y - range > data.Point.Y)
                return false;
            else
                return true;
        }

        private void LowerGripperExecute(object obj)
        {
            try
            {
                _Robot.LowerGripper("");
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        /// <summary>
        /// Errors from robot commands go to the error publisher, not to ErrorMessage.
        /// </summary>
        private void MoveToSelectedExecute(object obj)
        {
            try
            {
                bool move = _Robot.GotoPosition(SelectedPosition.Name);
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        private void MoveXRelativeExecute(object obj)
        {
            try
            {
                var mmMove = 0.0;

                // The parameter text is parsed as a double, and text that does not parse causes no
                // move. Convert.ToInt32 rounds half to even, so "2.5" moves 2 and "3.5" moves 4.
                if (double.TryParse(obj.ToString(), out mmMove))
                {
                    bool move = _Robot.MoveXRelative(Convert.ToInt32(mmMove));
                }
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        private void MoveYRelativeExecute(object obj)
        {
            try
            {
                var mmMove = 0.0;

                if (double.TryParse(obj.ToString(), out mmMove))
                {
                    bool move = _Robot.MoveYRelative(Convert.ToInt32(mmMove));
                }
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        /// <summary>
        /// Event values are raw step counts; ApplyPositionExecute converts them only when a
        /// position is applied.
        /// </summary>
        private void OnXPositionChanged(Belrador.IMS.Events.PositionChangedEventArgs obj)
        {
            CurrentX = obj.Value;
        }

        private void OnYPositionChanged(Belrador.IMS.Events.PositionChangedEventArgs obj)
        {
            CurrentY = obj.Value;
        }

        private void OnZPositionChanged(Belrador.IMS.Events.PositionChangedEventArgs obj)
        {
            CurrentZ = obj.Value;
        }

        private void RaiseGripperExecute(object obj)
        {
            try
            {
                _Robot.RaiseGripper();
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        /// <summary>
        /// Removes a disabled tray's entries from the current list, leaving any that Contains does
        /// not find.
        /// </summary>
        private void RemoveFromCurrentPositions(TrayBase collection)
        {
            foreach (var item in collection)
            {
                if (_CurrentPositions.Contains(item))
                    _CurrentPositions.Remove(item);
            }
        }

        /// <summary>
        /// Each of the three axis events is subscribed only when an aggregator was given;
        /// UnsubscribeFromEvents undoes the same set.
        /// </summary>
        private void SubscribeToEvents()
        {
            PropertyChanged += FixedPositionsViewModel_PropertyChanged;

            if (_EventAggregator != null)
            {
                _EventAggregator.GetEvent<Belrador.IMS.Events.XPositionChangedEvent>().Subscribe(OnXPositionChanged);
            }

            if (_EventAggregator != null)
            {
                _EventAggregator.GetEvent<Belrador.IMS.Events.YPositionChangedEvent>().Subscribe(OnYPositionChanged);
            }

            if (_EventAggregator != null)
            {
                _EventAggregator.GetEvent<Belrador.IMS.Events.ZPositionChangedEvent>().Subscribe(OnZPositionChanged);
            }
        }

        /// <summary>
        /// replaces positions that have been customized using the custom positions tab so that data is consistent
        /// </summary>
        private void SyncCollections()
        {
            // Entries are matched on Name and Tray and replaced at the same index, so order is
            // kept; custom entries with no match in the current list are not added.
            foreach (var item in _CustomPositions)
            {
                int index = _CurrentPositions.ToList().FindIndex(x => x.Name == item.Name && x.Tray == item.Tray);

                if (index >= 0)
                {
                    _CurrentPositions.RemoveAt(index);
                    _CurrentPositions.Insert(index, item);
                }
            }
        }

        private void UnsubscribeFromEvents()
        {
            PropertyChanged -= FixedPositionsViewModel_PropertyChanged;

            if (_EventAggregator != null)
            {
                _EventAggregator.GetEvent<Belrador.IMS.Events.XPositionChangedEvent>().Unsubscribe(OnXPositionChanged);
            }

            if (_EventAggregator != null)
            {
                _EventAggregator.GetEvent<Belrador.IMS.Events.YPositionChangedEvent>().Unsubscribe(OnYPositionChanged);
            }

            if (_EventAggregator != null)
            {
                _EventAggregator.GetEvent<Belrador.IMS.Events.ZPositionChangedEvent>().Unsubscribe(OnZPositionChanged);
            }
        }

        /// <summary>
        /// Adds or removes each optional tray (C, D, oven) according to the configuration, always
        /// adds FixedPositions, and then re-applies custom overrides over any factory entries just
        /// added.
        /// </summary>
        private void UpdateCurrentPositions(int index = -1)
        {
            if (_Config.IsFixedCEnabled)
                AddToCurrentPositions(new FixedCPositions(), index);
            else
                RemoveFromCurrentPositions(new FixedCPositions());

            if (_Config.IsFixedDEnabled)
                AddToCurrentPositions(new FixedDPositions(), index);
            else
                RemoveFromCurrentPositions(new FixedDPositions());

            if (_Config.OvenType != OvenTypes.Disabled)
                AddToCurrentPositions(new FixedOvenPositions(), index);
            else
                RemoveFromCurrentPositions(new FixedOvenPositions());

            AddToCurrentPositions(new FixedPositions(), index);

            SyncCollections();
        }

        /// <summary>
        /// Rebuilds the view's custom list from the model's PositionData entries, discarding
        /// previous view objects, and then puts them into the current list.
        /// </summary>
        private void UpdatedCustomPositions()
        {
            _CustomPositions.Clear();
            foreach (var item in Model.CustomPositions)
            {
                var position = new Position(item.Tray, item.Name, item.Point);
                _CustomPositions.Add(position);
            }

            SyncCollections();
        }

        #endregion // Members

        #region Fields

        private IConfiguration _Config;
        /// <summary>
        /// Factory positions of the enabled trays, with custom overrides in place of matching
        /// entries.
        /// </summary>
        private ObservableCollection<Position> _CurrentPositions;
        private ICollectionView _CurrentPositionsView;
        private int _CurrentX;
        private int _CurrentY;
        private int _CurrentZ;
        /// <summary>
        /// View copy of Model.CustomPositions; the two are kept in step by the add and delete
        /// paths.
        /// </summary>
        private ObservableCollection<Position> _CustomPositions;
        private ICollectionView _CustomPositionsView;
        private string _ErrorMessage;
        private ErrorPublisher _ErrorPublisher;
        private EventAggregator _EventAggregator;
        private FixedPositionsModel _Model;
        private RobotCommands _Robot;
        /// <summary>
        /// Index of the selection in the current list, or -1 when nothing is selected.
        /// </summary>
        private int _SelectedIndex;
        private Position _SelectedPostion;

        #endregion // Fields
    }
}
