/*
 * Keeps an observable list of steps that starts with a single "Idle" entry at id 0 and is replaced
 * wholesale each time a StepItemsAddedEvent reaches the base class callback. Incoming items are
 * cloned before being added, so colour and status changes made on this list's items do not reach
 * the objects the publisher sent.
 */
using Belrador.MVVM.Modules.StepStatus.Events;
using Belrador.MVVM.Modules.StepStatus.Models;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace Belrador.MVVM.Modules.StepStatus.ViewModels
{


	public class StepCollectionViewModel : SubViewModelBase<StepItemsAddedEvent, StepItemsAddedEventArgs>
	{
		#region Fields

		private ObservableCollection<StepItem> _Collection;
		private bool _Disposed;

		#endregion Fields

		#region Constructors

		public StepCollectionViewModel() : base(null, true)
		{
			_Collection = new ObservableCollection<StepItem>();
			Initialize();
		}

		/// <summary>
		/// In design mode this constructor returns before creating the list, so Collection stays
		/// null; only the parameterless constructor gives the designer the "Idle" entry.
		/// </summary>
		internal StepCollectionViewModel(EventAggregator eventAggregator) : base(eventAggregator, ThreadOption.UIThread, true)
		{
			// Guard clause
			if (IsDesignTime) return;

			_Collection = new ObservableCollection<StepItem>();
			Initialize();
		}

		#endregion Constructors

		#region Properties

		public ObservableCollection<StepItem> Collection
		{
			get { return _Collection; }
		}

		#endregion Properties

		#region Methods

		private void Initialize()
		{
			_Collection.Add(new StepItem(0, "Idle"));
		}

		protected override void OnChangeCallBack(StepItemsAddedEventArgs e)
		{
			// An exception while rebuilding is only written to debug output, so the items added
			// before it stay in the list.
			try
			{
				// Clear the collection
				_Collection.Clear();

				// Add the requested items
				foreach (var item in e.Collection)
				{
					_Collection.Add(item.Clone());
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
				Debug.WriteLine(ex.StackTrace);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (!_Disposed)
			{
				if (disposing)
				{
					// Clear the collection
					if (_Collection != null) _Collection.Clear();
				}

				_Disposed = true;
			}

			base.Dispose(disposing);
		}

		#endregion Methods
	}
}
