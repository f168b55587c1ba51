/*
 * Base view model that mirrors the flow state published on the Prism FlowEvent as bindable
 * properties rounded for display. The constructor that takes an EventAggregator subscribes
 * OnFlowChanged, which copies each FlowChanged snapshot into the properties. At design time no
 * subscription is made and DACPercentage reads 0. The parameterless constructor subscribes to
 * nothing, so its properties keep their defaults.
 */
using Belrador.Common.Modules.FlowControl.Events;
using Belrador.Common.Modules.FlowControl.Interfaces;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;

namespace Belrador.Common.Modules.FlowControl.ViewModel
{
    public abstract class FlowRateViewModelBase : BelradorViewModelBase, IFlowRateViewModel
    {
        #region Fields

        private byte _Dac;
        private double _FlowRate;
        private double _FlowRateSetpoint;
        private bool _IsFlowing;
        private double _Volume;
        private double _VolumeSetpoint;

        #endregion Fields

        #region Constructors

        public FlowRateViewModelBase()
            : base()
        {
            if (IsDesignTime) return;
        }

        public FlowRateViewModelBase(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
            if (IsDesignTime) return;

            SubscribeToEventAggregator(eventAggregator);
        }

        #endregion Constructors

        #region Properties

        #region DAC

        public byte DAC
        {
            get { return _Dac; }
            // DACPercentage is derived from DAC, so its change notice is raised whenever DAC
            // changes.
            private set
            {
                var setProperty = SetProperty(ref _Dac, value);

                if (setProperty)
                {
                    OnPropertyChanged("DACPercentage");
                }
            }
        }

        #endregion DAC

        #region DACPercentage

        public int DACPercentage
        {
            get
            {
                // The result is truncated to a whole percentage of 255; for example, a DAC of 200
                // gives 78 (200/255×100 ≈ 78.4).
                return IsDesignTime ? 0 : (int)((double)DAC / 255 * 100);
            }
        }

        #endregion DACPercentage

        #region FlowRate

        public double FlowRate
        {
            // The raw value is stored and the getter rounds it, so 12.36 reads 12.4. SetProperty
            // compares raw values, so a change smaller than the display precision still raises
            // PropertyChanged.
            get { return Math.Round(_FlowRate, 1); }
            private set
            {
                SetProperty(ref _FlowRate, value);
            }
        }

        #endregion FlowRate

        #region FlowRateSetpoint

        public double FlowRateSetpoint
        {
            // Shown as a whole number, as are Volume and VolumeSetpoint below.
            get { return Math.Round(_FlowRateSetpoint, 0); }
            private set { SetProperty(ref _FlowRateSetpoint, value); }
        }

        #endregion FlowRateSetpoint

        #region IsFlowing

        public bool IsFlowing
        {
            get { return _IsFlowing; }
            private set { SetProperty(ref _IsFlowing, value); }
        }

        #endregion IsFlowing

        #region Volume

        public double Volume
        {
            get { return Math.Round(_Volume, 0); }
            private set { SetProperty(ref _Volume, value); }
        }

        #endregion Volume

        #region VolumeSetpoint

        public double VolumeSetpoint
        {
            get { return Math.Round(_VolumeSetpoint, 0); }
            private set { SetProperty(ref _VolumeSetpoint, value); }
        }

        #endregion VolumeSetpoint

        #endregion Properties

        #region Methods

        /// <summary>
        /// Copies every field of the snapshot, with IsFlowing set last. This runs on whatever
        /// thread published the event.
        /// </summary>
        private void OnFlowChanged(FlowChanged obj)
        {
            if (IsDesignTime) return;

            this.FlowRate = obj.Data.FlowRate;
            this.FlowRateSetpoint = obj.Data.FlowRateSetpoint;
            this.Volume = obj.Data.Volume;
            this.VolumeSetpoint = obj.Data.VolumeSetpoint;
            this.DAC = obj.Data.DAC;
            this.IsFlowing = obj.Data.IsFlowing;
        }

        private void SubscribeToEventAggregator(EventAggregator eventAggregator)
        {
            // Checks the argument, but subscribes through the EventAggregator property of the base
            // class.
            if (eventAggregator != null)
                EventAggregator.GetEvent<FlowEvent>().Subscribe(OnFlowChanged);
        }

        /// <summary>
        /// Reverses the subscription made by SubscribeToEventAggregator.
        /// </summary>
        private void UnsubscribeToEventAggregator()
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<FlowEvent>().Unsubscribe(OnFlowChanged);
        }

        #endregion Methods
    }
}
