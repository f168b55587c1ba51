/*
 * Records once, during construction, whether a XAML designer is creating the view model. Derived
 * view models can then choose between design-time sample data and runtime setup, while still
 * carrying the optional event aggregator from EventAggregatorBindableBase.
 */
using Belrador.MVVM.Models.Base;
using Prism.Events;
using System.ComponentModel;
using System.Windows;

namespace Belrador.MVVM.ViewModels.Base
{
    /// <summary>
    /// Base ViewModel Class that is scaffolded for MVVM using the Prism framework with the following additional features:
    /// - Handles Design Time detection so just the default constructors can be overriden allowing the default constructors to handle Design Time setup of the View.
    /// - Uses the Message Bus (Events) feature for loose coupling of ViewModels to the rest of the eco-system.  ViewModels can publish and/or subscribe to Messages to communicate with other ViewModels etc.
    /// </summary>
    public abstract class BelradorViewModelBase : EventAggregatorBindableBase
    {
        #region Fields
        private bool _IsDesignTime;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// This default constructor will be called when the Framework is in Design Time so this constructor  will ensure that the IsDesignTime property or internal _IsDesignTime field is set to true.  
        /// In order to initialize the View in Design Time it is recommened to override this constructor in the derived class and add the initizialization
        /// code to override the default setup.
        /// </summary>
        public BelradorViewModelBase()
        {
            // Reads the attached IsInDesignMode value from a throwaway DependencyObject; at
            // runtime that value is false, so the field keeps its default of false outside a
            // designer.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                _IsDesignTime = true;
            }
        }

        /// <summary>
        /// This constructor accepts an EventAggregator and uses prism for it's implementation of the Message Bus.  
        /// When the Framework is in Design Time this constructor will ensure that the IsDesignTime property or internal _IsDesignTime field is set to true
        /// </summary>
        public BelradorViewModelBase(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
            // The check is repeated because this constructor chains to the aggregator-taking base
            // constructor instead of this(), so the parameterless constructor's check never runs
            // here.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                _IsDesignTime = true;
            }
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Read-only, so the value is fixed once the constructor finishes.
        /// </summary>
        public bool IsDesignTime { get { return _IsDesignTime; } }
        #endregion Properties
    }
}
