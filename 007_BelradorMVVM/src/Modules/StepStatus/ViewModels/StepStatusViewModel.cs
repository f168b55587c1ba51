/*
 * A base view model exposes the step list of an inner StepCollectionViewModel while it subscribes
 * to StepChangedEvent itself, and a concrete class recolours that list on each step change. The
 * inner view model fills the list from StepItemsAddedEvent, while StepChangedEvent only drives the
 * colouring. Disposing the outer view model disposes the inner one, which clears the list.
 */
using Belrador.MVVM.Modules.StepStatus.Enums;
using Belrador.MVVM.Modules.StepStatus.Events;
using Belrador.MVVM.Modules.StepStatus.Models;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Belrador.MVVM.Modules.StepStatus.ViewModels
{
	public abstract class StepStatusViewModelBase : SubViewModelBase<StepChangedEvent, StepChangedEventArgs>
	{
		#region Fields

		private StepCollectionViewModel _Vm;
		private bool _Disposed;

		#endregion Fields

		#region Constructors

		public StepStatusViewModelBase() : base(null, true)
		{
			_Vm = new StepCollectionViewModel();
		}

		public StepStatusViewModelBase(EventAggregator eventAggregator, ThreadOption threadOption) : base(eventAggregator, threadOption, true) 
		{
			_Vm = new StepCollectionViewModel(eventAggregator);
		}

		/// <summary>
		/// In design mode the inner view model is built with its parameterless constructor, so the
		/// bound list holds the "Idle" entry instead of being null.
		/// </summary>
		public StepStatusViewModelBase(EventAggregator eventAggregator) : base(eventAggregator, ThreadOption.UIThread, true)
		{
			// Guard clause
			if (IsDesignTime) { _Vm = new StepCollectionViewModel(); return; }

			_Vm = new StepCollectionViewModel(eventAggregator);
		}

		#endregion Constructors

		#region Properties

		public ObservableCollection<StepItem> Collection
		{
			get { return _Vm.Collection; }
		}

		#endregion Properties

		#region Methods

		protected override void Dispose(bool disposing)
		{
			if (!_Disposed)
			{
				if (disposing)
				{
					if (_Vm != null) _Vm.Dispose();
				}

				_Disposed = true;
			}
			base.Dispose(disposing);
		}

		#endregion Methods
	}


	public class StepStatusViewModel : StepStatusViewModelBase
	{
		#region Constructors

		public StepStatusViewModel() : base(null) { }

		public StepStatusViewModel(EventAggregator eventAggregator) : base(eventAggregator) { }

		#endregion Constructors

		#region Methods

		protected override void OnChangeCallBack(StepChangedEventArgs e)
		{			
			// Look for the items that need to be change the color
			foreach (var item in Collection)
			{
				// For items "0", "1" and "2", an event with Id "1" and Running turns only "1"
				// green and the others black; any other status, or an id not in the list, turns
				// every item black.
				if (item.Id == e.Id && e.Status == StepStatusTypes.Running)
					item.SetForeGround(Colors.Green);
				else
					item.SetForeGround(Colors.Black);
			}
		}

		#endregion Methods
	}
}
