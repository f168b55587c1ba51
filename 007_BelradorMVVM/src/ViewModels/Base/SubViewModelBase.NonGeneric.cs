/*
 * Adds a design-mode flag, set once in the constructor, to the aggregator-aware bindable base.
 */
using System.ComponentModel;
using System.Windows;
using Belrador.MVVM.Models.Base;
using Prism.Events;

namespace Belrador.MVVM.ViewModels.Base
{
    public abstract class SubViewModelBase : SubBindableBase
    {
        private bool _IsDesignTime;

        public SubViewModelBase(EventAggregator eventAggregator) : base(eventAggregator)
        {
            // A fresh DependencyObject is enough to read the designer's DesignerProperties value.
            // The result is fixed for the life of the instance.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                _IsDesignTime = true;
            }
        }

        public bool IsDesignTime
        {
            get
            {
                return _IsDesignTime;
            }
        }
    }
}
