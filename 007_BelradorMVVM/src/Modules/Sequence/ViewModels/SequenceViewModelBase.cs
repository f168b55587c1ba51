/*
 * An abstract view model for an ordered list of sequence items, each with a status. Its commands
 * act on the user's current selection (SelectedItems). CachedItems serves as a clipboard: Cut and
 * Copy fill it, while Paste and FillAndIncrement consume it and then clear it. Changes to either
 * collection refresh the enabled state of the commands that depend on it. An item counts as
 * running only while IsRunInProgress is true, and running items are protected from reset, cut,
 * delete and insert. Subclasses supply the blank-item, increment, paste, reset and New logic, and
 * Dispose detaches the collection handlers.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.ViewModels.Base;
using Belrador.MVVM.Modules.Sequence.Enums;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Belrador.MVVM.Modules.Sequence.Models;

namespace Belrador.MVVM.Modules.Sequence.ViewModels
{
    public abstract class SequenceViewModelBase<TModel, TCollection, TItem> : CollectionViewModelBase<TModel, TCollection, TItem>, IDisposable
                                                                              where TModel : CollectionModelBase<TCollection, TItem>, new()
                                                                              where TCollection : CollectionBase<TItem>, new()
                                                                              where TItem : SequenceItemBase, new()
    {

        #region Constructor and Destructor
        public SequenceViewModelBase()
        {
            // In design mode nothing below runs, so the collections, event handlers and commands
            // are all left unset.
            if (IsDesignTime) return;

            SelectedItems = new ObservableCollection<TItem>();
            CachedItems = new ObservableCollection<TItem>();

            // This must come after both collections are created, because SubscribeToEvents skips
            // null collections and no CanExecute refresh would ever fire.
            SubscribeToEvents();

            NewCommand = new BelradorCommand(NewExecute, NewCanExecute, true);
            CutCommand = new BelradorCommand(CutExecute, CutCanExecute, true);
            CopyCommand = new BelradorCommand(CopyExecute, CopyCanExecute, true);
            PasteCommand = new BelradorCommand(PasteExecute, PasteCanExecute, true);
            AppendCommand = new BelradorCommand(AppendExecute, AppendCanExecute, true);
            InsertCommand = new BelradorCommand(InsertExecute, InsertCanExecute, true);
            DeleteCommand = new BelradorCommand(DeleteExecute, DeleteCanExecute, true);

            // These two commands are built without a CanExecute delegate.
            StartEditCommand = new BelradorCommand(StartEditExecute, true);
            EndEditCommand = new BelradorCommand(EndEditExecute, true);

            AdvanceQueCommand = new BelradorCommand(AdvanceQueExecute, AdvanceQueCanExecute, true);
            AdvanceBlankCommand = new BelradorCommand(AdvanceBlankExecute, AdvanceBlankCanExecute, true);
            AdvanceRepeatCommand = new BelradorCommand(AdvanceRepeatExecute, AdvanceRepeatCanExecute, true);
            AdvanceSkippedCommand = new BelradorCommand(AdvanceSkippedExecute, AdvanceSkippedCanExecute, true);
            AdvanceCanceledCommand = new BelradorCommand(AdvanceCanceledExecute, AdvanceCanceledCanExecute, true);

            FillAndIncrementCommand = new BelradorCommand(FillAndIncrementExecute, FillAndIncrementCanExecute, true);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Paste and FillAndIncrement are the commands whose CanExecute depends on how many items
        /// CachedItems holds.
        /// </summary>
        private void CachedItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            FillAndIncrementCommand.RaiseCanExecuteChanged();
            PasteCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Cut, Delete and Insert are the commands whose CanExecute depends on the selection.
        /// NewCommand is refreshed from the IsRunInProgress setter instead.
        /// </summary>
        private void SelectedItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            CutCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            InsertCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region Public Command Properties
        public BelradorCommand AdvanceBlankCommand { get; private set; }
        public BelradorCommand AdvanceCanceledCommand { get; private set; }
        public BelradorCommand AdvanceQueCommand { get; private set; }
        public BelradorCommand AdvanceRepeatCommand { get; private set; }
        public BelradorCommand AdvanceSkippedCommand { get; private set; }
        public BelradorCommand AppendCommand { get; private set; }
        public BelradorCommand CopyCommand { get; private set; }
        public BelradorCommand CutCommand { get; private set; }
        public BelradorCommand DeleteCommand { get; private set; }
        public BelradorCommand FillAndIncrementCommand { get; private set; }
        public BelradorCommand InsertCommand { get; private set; }
        public BelradorCommand NewCommand { get; private set; }
        public BelradorCommand PasteCommand { get; private set; }
        public BelradorCommand StartEditCommand { get; private set; }
        public BelradorCommand EndEditCommand { get; private set; }
        #endregion

        #region Public Attributes and Properties
        public ObservableCollection<TItem> SelectedItems { get; private set; }

        /// <summary>
        /// Holds the same item instances that were selected at Cut or Copy time, not clones made
        /// here.
        /// </summary>
        protected ObservableCollection<TItem> CachedItems { get; private set; }

        /// <summary>
        /// Returns the first item, in collection order, whose status is Queue or Repeat. If there
        /// is none, it returns a freshly built blank item that is not added to the collection.
        /// </summary>
        public virtual TItem FirstQuedItem 
        { 
            get
            {
                var result = Model.Collection.FirstOrDefault( x => x.Status == SequenceStatus.Queue || x.Status == SequenceStatus.Repeat);
                if (result != null) return result;
                return BlankItemModel();
            }
        }

        private bool _IsRunInProgress;
        public bool IsRunInProgress 
        { 
            get { return _IsRunInProgress; }
            set
            {
                // NewCommand is refreshed only when SetProperty reports that the value actually
                // changed.
                if (SetProperty(ref _IsRunInProgress, value)) NewCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Recomputed on every read by counting the Queue and Repeat items, for example 2 Queue
        /// plus 1 Repeat gives 3.
        /// </summary>
        public int ItemsToComplete 
        {
            get { return Model.Collection.Where(x => x.Status == SequenceStatus.Queue || x.Status == SequenceStatus.Repeat).Count(); }
        }
        #endregion

        #region Public Command Execute and CanExecute Methods
        public bool AdvanceBlankCanExecute(object arg) => true;
        public bool AdvanceCanceledCanExecute(object arg) => true;
        public bool AdvanceQueCanExecute(object arg) => true;
        public bool AdvanceRepeatCanExecute(object arg) => true;
        public bool AdvanceSkippedCanExecute(object arg) => true;
        public bool CopyCanExecute(object arg) => true;
        /// <summary>
        /// Cut is allowed only when at least one item is selected and none of the selected items is
        /// running. For example, if one of three selected items is running, the command is
        /// disabled.
        /// </summary>
        public bool CutCanExecute(object arg) 
        {
            if (!SelectedItems.Any()) return false;
            foreach (var item in SelectedItems)
            {
                if (IsItemRunning(item)) return false;
            }
            return true;
        }
        public bool DeleteCanExecute(object arg) 
        {
            if (!SelectedItems.Any()) return false;
            foreach (var item in SelectedItems)
            {
                if (IsItemRunning(item)) return false;
            }
            return true;
        }
        private bool AppendCanExecute(object arg) => true;
        private bool InsertCanExecute(object arg) 
        {
            if (!SelectedItems.Any()) return false;
            foreach (var item in SelectedItems)
            {
                if (IsItemRunning(item)) return false;
            }
            return true;
        }
        /// <summary>
        /// Paste needs at least one cached item. It is cleared after each paste, so a new Copy or
        /// Cut is needed before the next one.
        /// </summary>
        public virtual bool PasteCanExecute(object arg) => CachedItems.Any();
        #endregion

        #region FillAndIncrement Methods
        /// <summary>
        /// Needs exactly one cached item, which acts as the source that FillAndIncrementExecute
        /// reads as CachedItems[0].
        /// </summary>
        protected virtual bool FillAndIncrementCanExecute(object arg) => CachedItems.Count == 1;
        #endregion

        #region New Methods
        protected virtual bool NewCanExecute(object arg) => !IsRunInProgress;
        #endregion

        #region Public Command Execute Methods
        /// <summary>
        /// Running items are skipped. Every other selected item has its times and error cleared and
        /// is set back to Blank.
        /// </summary>
        private void AdvanceBlankExecute(object arg)
        {
            foreach (var item in SelectedItems)
            {
                if (IsItemRunning(item)) continue;
                ResetItemAndStatus(item, SequenceStatus.Blank);
            }
        }

        /// <summary>
        /// Unlike the Blank and Queue actions, Canceled, Repeat and Skipped skip only Blank items
        /// and do not check whether an item is running.
        /// </summary>
        private void AdvanceCanceledExecute(object arg)
        {
            foreach (var item in SelectedItems)
            {
                if (item.Status == SequenceStatus.Blank) continue;
                item.Status = SequenceStatus.Canceled;
                item.IsEnabled = true;
            }
        }

        private void AdvanceQueExecute(object arg)
        {
            foreach (var item in SelectedItems)
            {
                if (IsItemRunning(item)) continue;
                ResetItemAndStatus(item, SequenceStatus.Queue);
            }
        }

        private void AdvanceRepeatExecute(object arg)
        {
            foreach (var item in SelectedItems)
            {
                if (item.Status == SequenceStatus.Blank) continue;
                item.Status = SequenceStatus.Repeat;
                item.IsEnabled = true;
            }
        }

        private void AdvanceSkippedExecute(object arg)
        {
            foreach (var item in SelectedItems)
            {
                if (item.Status == SequenceStatus.Blank) continue;
                item.Status = SequenceStatus.Skipped;
                item.IsEnabled = true;
            }
        }

        /// <summary>
        /// Always adds the new blank item at the end, whatever is selected.
        /// </summary>
        private void AppendExecute(object arg) 
        {
            var result = BlankItemModel();
            Model.Collection.Add(result);
        }

        /// <summary>
        /// Iterates over a snapshot of the selection and replaces the previous cache contents.
        /// </summary>
        private void CopyExecute(object arg)
        {
            CachedItems.Clear();
            foreach (var item in SelectedItems.ToList())
            {
                CachedItems.Add(item);
            } 
        }

        /// <summary>
        /// Running items are neither cached nor removed, so a partly running selection is only
        /// partly cut. The snapshot protects the loop if SelectedItems changes while items leave
        /// the model.
        /// </summary>
        private void CutExecute(object arg)
        {
            CachedItems.Clear();
            foreach (var item in SelectedItems.ToList())
            {
                if (IsItemRunning(item)) continue;
                CachedItems.Add(item);
                Model.Collection.Remove(item);
            }
        }
        /// <summary>
        /// CanExecute accepts any non-running selection, but only Blank or Queue items are actually
        /// removed. Items are matched to model entries by their Guid text.
        /// </summary>
        private void DeleteExecute(object arg)
        {
            foreach (var item in SelectedItems.ToList())
            {
                foreach(var model in Model.Collection)
                {
                    if ((item.Status == SequenceStatus.Blank || item.Status == SequenceStatus.Queue) && item.Guid.ToString() == model.Guid.ToString())
                    {
                        Model.Collection.Remove(model);
                        // Leaving the inner loop right after Remove stops it from enumerating the
                        // collection it just changed.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Must be paired with EndEditCommand, since the clipboard commands stay disabled until it
        /// runs.
        /// </summary>
        private void StartEditExecute(object arg)
        {
            CutCommand.Disable();
            CopyCommand.Disable();
            PasteCommand.Disable();
        }

        private void EndEditExecute(object arg)
        {
            CutCommand.Enable();
            CopyCommand.Enable();
            PasteCommand.Enable();
        }

        /// <summary>
        /// Only Blank items are incremented, in selection order, and each one gets the next count.
        /// For example, a selection of [source, Blank A, Completed B, Blank C] gives A count 0 and
        /// C count 1. The source item itself is skipped.
        /// </summary>
        private void FillAndIncrementExecute(object arg)
        {
            var incrementCount = 0;
            foreach (var item in SelectedItems)
            {
                // Read only when the selection is non-empty. CanExecute ensures exactly one cached
                // item.
                var source = CachedItems[0];
                if (source.Guid == item.Guid) continue;
                if (item.Status == SequenceStatus.Blank)
                {
                    IncrementItem(item, incrementCount);
                    incrementCount++;
                }
            }
            // Clearing the cache makes the fill a one-time action, and the CachedItems handler
            // then disables Paste and FillAndIncrement.
            CachedItems.Clear();
        }

        /// <summary>
        /// Only the first selected item matters. A new blank item goes in at its index, which
        /// pushes the selected item down by one.
        /// </summary>
        private void InsertExecute(object arg) 
        {
            if (!SelectedItems.Any()) return; 
            if (IsItemRunning(SelectedItems[0])) return;
            if (SelectedItems[0].Status == SequenceStatus.Completed) return;
            // The collection is copied to a List because FindIndex is a List method. The index is
            // -1 if the selected item is no longer in the model.
            var index = Model.Collection.ToList().FindIndex(x => x.Guid == SelectedItems[0].Guid);
            if (index == -1) return;
            var item = BlankItemModel();
            Model.Collection.Insert(index, item);
        }
        /// <summary>
        /// Only Blank targets receive pasted data, and items with any other status are left
        /// unchanged.
        /// </summary>
        private void PasteExecute(object arg)
        {
            foreach (var item in SelectedItems)
            {
                if (item.Status == SequenceStatus.Blank)
                {
                    PasteItem(item); 
                }
            }
            CachedItems.Clear();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// An item with Running status still counts as editable when no run is in progress.
        /// </summary>
        private bool IsItemRunning(TItem item) => IsRunInProgress && item.Status == SequenceStatus.Running;

        /// <summary>
        /// The subclass ResetItem runs last, so it sees the cleared times and error and the new
        /// status.
        /// </summary>
        private void ResetItemAndStatus(TItem item, SequenceStatus status)
        {
            item.StartTime = null;
            item.EndTime = null;
            item.Error = string.Empty;
            item.Status = status;
            item.IsEnabled = true;
            ResetItem(item);
        }
        #endregion

        #region Protected/Public Methods
        /// <summary>
        /// These hooks are supplied by subclasses. BlankItemModel is used by Append, Insert and
        /// FirstQuedItem.
        /// </summary>
        protected abstract TItem BlankItemModel();
        protected abstract void IncrementItem(TItem item, int count);
        protected abstract void NewExecute(object arg);
        protected abstract void PasteItem(TItem item);
        protected abstract void ResetItem(TItem item);

        /// <summary>
        /// Convert.ToInt32 turns null into 0 and throws FormatException on text that is not
        /// numeric.
        /// </summary>
        protected string DetermineNextPosition(int count, string initialPosition, int lastValidPosition)
        {
            return DetermineNextPosition(count, Convert.ToInt32(initialPosition), lastValidPosition);
        }
        /// <summary>
        /// Returns a 1-based position that wraps around. With initial 3, count 0 and last 5, the
        /// result is (3 % 5) + 1 = 4. With initial 5, count 0 and last 5, it is (5 % 5) + 1 = 1. A
        /// lastValidPosition of 0 throws DivideByZeroException.
        /// </summary>
        protected string DetermineNextPosition(int count, int initialPosition, int lastValidPosition)
        {
            return (((initialPosition + count) % lastValidPosition) + 1).ToString();
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Makes sure the handlers are unsubscribed only once, even if Dispose is called again.
        /// </summary>
        private bool _Disposed = false;

        #region Protected Methods/Attributes
        private void SubscribeToEvents()
        {
            if (SelectedItems != null) SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
            if (CachedItems != null) CachedItems.CollectionChanged += CachedItems_CollectionChanged;
        }

        /// <summary>
        /// The null checks let this run safely on a design-time instance whose collections were
        /// never created.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (SelectedItems != null) SelectedItems.CollectionChanged -= SelectedItems_CollectionChanged;
            if (CachedItems != null) CachedItems.CollectionChanged -= CachedItems_CollectionChanged;
        }

        /// <summary>
        /// Handlers are detached only when disposing is true, and base.Dispose is called on every
        /// call, whether or not this instance was already disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();
                }

                // Indicate that the instance has been disposed.
                _Disposed = true;
            }

            // Call base class Dispose().
            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
