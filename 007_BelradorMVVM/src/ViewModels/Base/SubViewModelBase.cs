/*
 * Base for view models that receive a Prism event through SubBindableBase and also record whether
 * they are running inside a WPF designer. By default they subscribe automatically on a background
 * thread, and derived classes read IsDesignTime to return placeholder values.
 */
using Belrador.MVVM.Models.Base;
using Prism.Events;
using System;
using System.ComponentModel;
using System.Windows;

namespace Belrador.MVVM.ViewModels.Base
{
    public abstract class SubViewModelBase<TEvent, TEventArgs>
        : SubBindableBase<TEvent, TEventArgs>
          where TEvent : PubSubEvent<TEventArgs>, new()
          where TEventArgs : EventArgs, new()
    {
        #region Private Fields
        private bool _IsDesignTime;
        #endregion
        #region Constructors
        public SubViewModelBase(EventAggregator eventAggregator, bool isAutoSubscribe = true) :
            this(eventAggregator, ThreadOption.BackgroundThread, isAutoSubscribe) { }

        public SubViewModelBase(EventAggregator eventAggregator, ThreadOption threadOption, bool isAutoSubscribe = true)
            : base(eventAggregator, threadOption, isAutoSubscribe)
        {
            // A fresh DependencyObject is created only to query design mode, and outside a
            // designer the flag stays false.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                _IsDesignTime = true;
                return;
            }
        }
        #endregion

        #region Properties
        public bool IsDesignTime { get { return _IsDesignTime; } }
        #endregion
    }

}
