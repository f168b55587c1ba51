/*
 * Combines the busy state of several processes into one flag that a view can bind to. The full
 * constructor checks its inputs and creates one IsBusyViewModel for each process name. All of
 * these share the same aggregator and the same group settings. IsBusy then reports true while any
 * of them is busy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    /// <summary>
    /// This viewModel aggregates a list of IsBusyViewModels into a single IsBusyViewModel for 
    /// for data binding to an entire sub view or main view.  This way the View can bind to this
    /// class to turn off controls when any of the IsBusyViewModels indicate a busy state.
    /// </summary>
    public sealed class AggregatedIsBusyViewModel : BelradorViewModelBase
    {
        #region Fields

        /// <summary>
        /// Filled only by CreateIsBusyViewModels, so an instance built with the parameterless
        /// constructor keeps it empty and IsBusy stays false.
        /// </summary>
        private List<IsBusyViewModel> _IsBusyViewModels = new List<IsBusyViewModel>();

        #endregion Fields

        #region Constructors
        public AggregatedIsBusyViewModel() : base() { }
        public AggregatedIsBusyViewModel(EventAggregator eventAggregator, 
                                        IEnumerable<string> processNames,
                                        string processGroup = null,
                                        bool useProcessGroup = false)
                                        : base(eventAggregator)
        {
            // The names are checked before the aggregator, so a call with both missing reports the
            // names first. The base constructor has already assigned the aggregator, which is why
            // the next check reads this.EventAggregator.
            if(processNames == null || !processNames.Any())
                throw new ArgumentException("processNames cannot be null or empty if using process names", "processNames");

            if(this.EventAggregator == null)
                throw new ArgumentNullException("eventAggregator", "eventAggregator cannot be null");

            CreateIsBusyViewModels(processNames, processGroup, useProcessGroup);
        }
        #endregion Constructors

        #region Properties 
        public bool IsBusy
        {
            get
            { 
                // Computed on every read rather than stored; an empty list gives false.
                return this._IsBusyViewModels
                           .Any(q => q.IsBusy);
            }
        }
     
        #endregion Properties

        #region Methods

        private void CreateIsBusyViewModels(IEnumerable<string> processNames, string processGroup, bool useProcessGroup)
        {
            // Duplicate names are not merged, so each entry yields its own child view model.
            processNames.ToList()
                        .ForEach(processName => 
                            _IsBusyViewModels.Add(new IsBusyViewModel(EventAggregator, 
                                                                      processName, 
                                                                      true,
                                                                      processGroup, 
                                                                      useProcessGroup)));
            _IsBusyViewModels.ForEach(q => q.PropertyChanged += (sender, e) => OnPropertyChanged("IsBusy"));
        }

        
        #endregion Methods
    }

}
