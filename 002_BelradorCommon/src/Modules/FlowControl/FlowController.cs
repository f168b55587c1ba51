/*
 * Estimates flow rate and delivered volume from successive reservoir pressure readings, and
 * computes a proportional valve DAC byte that steers the measured flow toward a setpoint. A caller
 * starts a run with StartFlowing, or with StartFlowingStaticDAC for a fixed output. It then
 * repeatedly feeds pressures into TakeReservoirPressureSamples and asks GetProportionalValveDAC
 * for the next valve setting. StopFlowing folds the run's volume into ExtendedVolume, and Clear
 * resets the measurements. Pressure, flow-rate and DAC history are kept in FixedConcurrentQueue
 * windows created with a size of 5 and shared by these methods. State changes are published as
 * FlowChanged through the Prism EventAggregator.
 */
using Belrador.Common.Collections;
using Belrador.Common.Modules.FlowControl.Events;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Diagnostics;
using System.Linq;

namespace Belrador.Common.Modules.FlowControl
{
    public sealed class FlowController : BindableBase
    {
        #region Constants

        /// <summary>
        /// Multiplier in CalculateFlowRateAndVolume that scales the pressure difference across the
        /// sample window into FlowRate, which FlowRateStatus labels as cc/m.
        /// </summary>
        private const byte _FlowRateTimeIntergalInSeconds = 30;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Set once by the constructor. It is the volume factor in both the flow-rate formula and
        /// the volume formula.
        /// </summary>
        public double _CanisterVolume;
        /// <summary>
        /// Output of the last AdjustmentFlowRate step. StopFlowing copies it to FinalDAC before
        /// zeroing it, and Clear also zeroes it.
        /// </summary>
        private byte _CalculatedProportionalValveDAC = 0;
        private double _ExtendedVolume = 0;
        private double _FlowRate = 0;
        /// <summary>
        /// Recent flow-rate estimates, created on first use. FlowRate is their average.
        /// </summary>
        private FixedConcurrentQueue<double> _FlowRateReadingsOver2Seconds;
        private double _FlowRateSetpoint = 0;
        private bool _IsFlowing = false;
        /// <summary>
        /// When true, GetProportionalValveDAC and published data use StartingDAC and skip the
        /// control loop. Only Clear sets it back to false.
        /// </summary>
        private bool _IsStaticDAC = false;
        /// <summary>
        /// Recent reservoir pressures, created on first use. The flow estimate uses the first and
        /// last entries, and Volume uses the last.
        /// </summary>
        private FixedConcurrentQueue<double> _ReservoirPressureReadingsOver2Seconds;
        /// <summary>
        /// DAC history that AdjustmentFlowRate averages. StartFlowing recreates it.
        /// </summary>
        private FixedConcurrentQueue<double> _DAC;
        /// <summary>
        /// Added to every Volume that is computed. SetData shrinks and floors negative values
        /// before storing them here.
        /// </summary>
        private double _TotalVolumeOffset = 0;
        private double _Volume = 0;
        private double _VolumeSetpoint = 0;
        private EventAggregator _EventAggregator;

        #endregion Fields

        #region Constructors

        public FlowController(EventAggregator eventAggregator, double canisterVolume)
        {
            _EventAggregator = eventAggregator;
            _CanisterVolume = canisterVolume;
        }

        #endregion Constructors

        #region Properties

        #region DACStatus

        /// <summary>
        /// Shows the calculated DAC and its share of 255 as a whole percentage. For example, a DAC
        /// of 128 gives "128 50 DAC", since 128/255×100 ≈ 50.2. In static mode this still reads the
        /// calculated value, not StartingDAC.
        /// </summary>
        public string DACStatus
        {
            get
            {
                double percentage = 0;

                if (_CalculatedProportionalValveDAC != 0)
                {
                    percentage = ((Convert.ToDouble(_CalculatedProportionalValveDAC) / Convert.ToDouble(Byte.MaxValue)) * 100);
                }

                return string.Format("{0} {1} DAC", _CalculatedProportionalValveDAC.ToString("N0"), percentage.ToString("N0"));
            }
        }

        #endregion DACStatus

        #region ExtendedVolume

        /// <summary>
        /// Volume carried over from earlier runs. StopFlowing adds the current Volume into it, so
        /// TotalVolume keeps counting across stop and start.
        /// </summary>
        public double ExtendedVolume
        {
            get { return _ExtendedVolume; }
            private set { SetProperty(ref _ExtendedVolume, value); }
        }

        #endregion ExtendedVolume

        #region FinalReservoirPressure

        public double FinalReservoirPressure { get; private set; }

        #endregion FinalReservoirPressure

        #region FinalSystemPressure

        public double FinalSystemPressure { get; private set; }

        #endregion FinalSystemPressure

        #region FlowRate

        public double FlowRate
        {
            get { return _FlowRate; }
            private set
            {
                SetProperty(ref _FlowRate, value);
            }
        }

        /// <summary>
        /// Publishes a FlowChanged snapshot of the current state, and does nothing when no
        /// aggregator was given. In static mode the reported DAC is StartingDAC because the control
        /// loop never updates the calculated value. TotalVolume is sent, so listeners see
        /// ExtendedVolume included.
        /// </summary>
        private void RaiseEventAggregator()
        {
            if (_EventAggregator == null) return;

            byte dac = 0;
            if (_IsStaticDAC)
                dac = StartingDAC;
            else
                dac = _CalculatedProportionalValveDAC;

            var data = new FlowData(this.IsFlowing, dac, FlowRate, FlowRateSetpoint, TotalVolume, VolumeSetpoint);

            _EventAggregator.GetEvent<FlowEvent>().Publish(new FlowChanged(data));
        }

        /// <summary>
        /// Asks listeners to clear their flow-rate display. In this class only Clear calls it.
        /// </summary>
        private void RaiseClearFlowRateDisplay()
        {
            if (_EventAggregator != null)
                _EventAggregator.GetEvent<ClearFlowRateDisplayEvent>().Publish(new ClearFlowRateDisplayEventArgs(true));
        }

        #endregion FlowRate

        #region FlowRateSetpoint

        public double FlowRateSetpoint
        {
            get { return _FlowRateSetpoint; }
            private set { SetProperty(ref _FlowRateSetpoint, value); }
        }

        public string FlowRateStatus
        {
            get
            {
                // Example: a FlowRate of 12.34 with a setpoint of 20 gives "12.3 (20.0) cc/m".
                return string.Format("{0} ({1}) cc/m", FlowRate.ToString("N1"), FlowRateSetpoint.ToString("N1"));
            }
        }

        #endregion FlowRateSetpoint

        #region InitialReservoirPressure

        public double InitialReservoirPressure { get; private set; }

        #endregion InitialReservoirPressure

        #region InitialSystemPressure

        public double InitialSystemPressure { get; private set; }

        #endregion InitialSystemPressure

        #region IsFlowing

        public bool IsFlowing
        {
            get { return _IsFlowing; }
            // Publishes only when the value actually changes, so repeated starts or stops do not
            // send duplicate snapshots.
            private set
            {
                var setProperty = SetProperty(ref _IsFlowing, value);

                if (setProperty)
                {
                    this.RaiseEventAggregator();
                }
            }
        }

        #endregion IsFlowing

        #region FinalDAC

        public byte FinalDAC { get; private set; }

        #endregion FinalDAC

        #region StartingDAC

        public byte StartingDAC { get; private set; }

        #endregion StartingDAC

        #region TotalVolume

        public double TotalVolume
        {
            get
            {
                // Current run volume plus volume from earlier runs.
                return Volume + ExtendedVolume;
            }
        }

        #endregion TotalVolume

        #region TotalVolumeOffset

        public double TotalVolumeOffset
        {
            get { return _TotalVolumeOffset; }
            private set { SetProperty(ref _TotalVolumeOffset, value); }
        }

        #endregion TotalVolumeOffset

        #region VolumeActual

        public double Volume
        {
            get { return _Volume; }
            private set
            {
                // TotalVolume is derived from Volume, so its change notice is raised here as well.
                var setProperty = SetProperty(ref _Volume, value);

                if (setProperty)
                {
                    OnPropertyChanged(() => TotalVolume);
                }
            }
        }

        #endregion VolumeActual

        #region VolumeSetpoint

        public double VolumeSetpoint
        {
            get { return _VolumeSetpoint; }
            private set { SetProperty(ref _VolumeSetpoint, value); }
        }
        public string VolumeStatus
        {
            get
            {
                // Example: a TotalVolume of 123.6 with a setpoint of 500 gives "124 (500) cc".
                return string.Format("{0} ({1}) cc", TotalVolume.ToString("N0"), VolumeSetpoint.ToString("N0"));
            }
        }

        #endregion VolumeSetpoint

        #endregion Properties

        #region Methods

        public void CalculateFlowRateAndVolume(double reservoirPressure)
        {
            // The windows are created on first use, so samples can arrive before any start call.
            InitializeReadings();

            _ReservoirPressureReadingsOver2Seconds.Enqueue(reservoirPressure);

            // Until 5 readings are stored, FlowRate and Volume keep their previous values.
            if (_ReservoirPressureReadingsOver2Seconds.Count >= 5)
            {
                double receivedPressureSlopeOne = Math.Round(_ReservoirPressureReadingsOver2Seconds.Last() - _ReservoirPressureReadingsOver2Seconds.First(), 3);

                // Example: pressures rising from 20.000 to 20.147 with a canister volume of 10
                // give 0.147/14.7×10×30 = 3.0.
                double currentFlowRate = ((receivedPressureSlopeOne / 14.7) * _CanisterVolume) * _FlowRateTimeIntergalInSeconds;

                _FlowRateReadingsOver2Seconds.Enqueue(currentFlowRate);
                // Averaging the recent estimates damps single-sample jumps in the rate used for
                // control and display.
                FlowRate = Math.Round(_FlowRateReadingsOver2Seconds.Average(), 2);
                // Measured from InitialReservoirPressure rather than from the window, so Volume
                // grows over the whole run. Example: a rise of 1.47 with a canister volume of 10
                // and an offset of −1 gives 1.47/14.7×10 − 1 = 0.
                Volume = ((_ReservoirPressureReadingsOver2Seconds.Last() - InitialReservoirPressure) / 14.7 * _CanisterVolume) + TotalVolumeOffset;
            }
        }

        /// <summary>
        /// Both clear methods accept windows that were never created.
        /// </summary>
        public void ClearFlowRateReadings()
        {
            if (_FlowRateReadingsOver2Seconds != null)
                _FlowRateReadingsOver2Seconds.Clear();
        }

        public void ClearReservoirPressureSamples()
        {
            if (_ReservoirPressureReadingsOver2Seconds != null)
                _ReservoirPressureReadingsOver2Seconds.Clear();
        }

        /// <summary>
        /// Each non-static call advances the control loop by one step, so how often the caller asks
        /// sets how fast the valve output moves. In static mode StartingDAC is returned.
        /// </summary>
        public byte GetProportionalValveDAC()
        {
            if (_IsStaticDAC)
                return StartingDAC;

            this.AdjustmentFlowRate();

            return _CalculatedProportionalValveDAC;
        }

        public void SetFinalSystemPressure(double value)
        {
            this.FinalSystemPressure = value;
        }

        /// <summary>
        /// Stores the volume setpoint, the starting DAC and the starting pressures. The final
        /// pressures start equal to the initial ones.
        /// </summary>
        public void SetData(double flowRateSetpoint, double volumeSetpoint, byte startingDAC, double totalVolumeOffset, double reservoirPressure, double systemPressure)
        {
            VolumeSetpoint = volumeSetpoint;
            StartingDAC = startingDAC;
            InitialReservoirPressure = reservoirPressure;
            FinalReservoirPressure = reservoirPressure;
            InitialSystemPressure = systemPressure;
            FinalSystemPressure = systemPressure;

            // Negative offsets are divided by 3 and then floored at −5. For example, −9 becomes
            // −3, and −30 becomes −10 and then −5. Positive offsets pass through unchanged. The
            // field is written directly, so no change notice is raised for TotalVolumeOffset.
            if (totalVolumeOffset < 0)
                totalVolumeOffset = totalVolumeOffset / 3;

            if (totalVolumeOffset < -5)
                this._TotalVolumeOffset = -5;
            else
                this._TotalVolumeOffset = totalVolumeOffset;
        }

        public void StartFlowing(double flowRateSetpoint, double volumeSetpoint, byte startingDAC, double totalVolumeOffset, double reservoirPressure, double systemPressure)
        {
            SetData(flowRateSetpoint, volumeSetpoint, startingDAC, totalVolumeOffset, reservoirPressure, systemPressure);

            // The setpoint is clamped to the range 10–250; for example, 300 becomes 250 and 5
            // becomes 10. This keeps the divisor in AdjustmentFlowRate non-zero.
            if (flowRateSetpoint >= 250)
            {
                FlowRateSetpoint = 250;
            }
            else if (flowRateSetpoint <= 10)
            {
                FlowRateSetpoint = 10;
            }
            else
            {
                FlowRateSetpoint = flowRateSetpoint;
            }

            // Seeding with StartingDAC makes the first averages equal the starting value, so the
            // first adjustment moves from there rather than being pulled toward zero.
            _DAC = new FixedConcurrentQueue<double>(5);
            _DAC.Enqueue(this.StartingDAC);
            _DAC.Enqueue(this.StartingDAC);
            _DAC.Enqueue(this.StartingDAC);
            _DAC.Enqueue(this.StartingDAC);
            _DAC.Enqueue(this.StartingDAC);

            // Old pressures are dropped so the first flow estimate of this run is not computed
            // against readings from an earlier run.
            if (_ReservoirPressureReadingsOver2Seconds != null)
                _ReservoirPressureReadingsOver2Seconds.Clear();

            // IsFlowing is set last so the published snapshot already carries the new setpoints.
            IsFlowing = true;
        }

        public void StartFlowingStaticDAC(byte startingDAC, double reservoirPressure)
        {
            // Stopping first moves the current Volume into ExtendedVolume. FlowRateSetpoint and
            // TotalVolumeOffset are left as they were.
            this.StopFlowing();

            this.StartingDAC = startingDAC;
            this.InitialReservoirPressure = reservoirPressure;
            _IsStaticDAC = true;

            this.IsFlowing = true;
        }

        public void StopFlowing()
        {
            // IsFlowing changes first, so the snapshot published here still carries the DAC and
            // total from before the stop. The updates below are not published.
            this.IsFlowing = false;

            // Folding Volume into ExtendedVolume leaves TotalVolume unchanged while the next run's
            // Volume starts from zero.
            this.ExtendedVolume = this.ExtendedVolume + this.Volume;
            this.Volume = 0;

            this.FinalDAC = this._CalculatedProportionalValveDAC;
            this._CalculatedProportionalValveDAC = 0;

            // If no sample was taken, FinalReservoirPressure keeps the value that SetData gave it.
            if (_ReservoirPressureReadingsOver2Seconds != null && _ReservoirPressureReadingsOver2Seconds.Count > 0)
                this.FinalReservoirPressure = _ReservoirPressureReadingsOver2Seconds.Last();
        }

        /// <summary>
        /// Zeroes the measurements, setpoints and histories, then publishes the zeroed state and a
        /// clear-display request. IsFlowing, StartingDAC, the pressures and TotalVolumeOffset are
        /// not changed.
        /// </summary>
        public void Clear()
        {
            _CalculatedProportionalValveDAC = 0;
            FinalDAC = 0;
            FlowRate = 0;
            FlowRateSetpoint = 0;
            ExtendedVolume = 0;
            Volume = 0;
            VolumeSetpoint = 0;

            this._IsStaticDAC = false;
            ClearReservoirPressureSamples();
            ClearFlowRateReadings();

            // _DAC exists only after StartFlowing has run.
            if (_DAC != null)
                _DAC.Clear();

            this.RaiseEventAggregator();
            this.RaiseClearFlowRateDisplay();
        }

        /// <summary>
        /// Samples are ignored while not flowing. Each accepted sample publishes a snapshot. Errors
        /// are written to debug output and swallowed, so one bad sample does not break the caller's
        /// sampling loop.
        /// </summary>
        public void TakeReservoirPressureSamples(double reservoirPressure)
        {
            try
            {
                if (!this.IsFlowing) return;

                CalculateFlowRateAndVolume(reservoirPressure);
                RaiseEventAggregator();
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"{nameof(TakeReservoirPressureSamples)} Error: {ex.Message}");
            }
        }

        /// <summary>
        /// Performs one control step. It turns FlowRate versus FlowRateSetpoint into an error
        /// percentage, then raises the average of recent DACs when flow is low and lowers it when
        /// flow is high.
        /// </summary>
        private void AdjustmentFlowRate()
        {
            // When stopped, the previous DAC is left as it is.
            if (!this.IsFlowing) return;

            var calculatedDAC = 0d;

            var dacAverage = _DAC.Average();
            var ratio = FlowRate / FlowRateSetpoint;
            // A positive errorPercent means flow is below the setpoint. For example, FlowRate 15
            // against a setpoint of 20 gives a ratio of 0.75 and an error of 25.
            var errorPercent = 100.0 - (ratio * 100);

            // Setpoints from 10 to 19 use fine steps of at most 1 count, with no change inside a
            // 10% error. For example, an error of 25 adds 0.3. A setpoint between 19 and 20, such
            // as 19.5, falls through to the larger steps below.
            if (FlowRateSetpoint >= 10 & FlowRateSetpoint <= 19)
            {
                if (errorPercent > 0)
                {
                    if (Math.Abs(errorPercent) < 5)
                    {
                        calculatedDAC = dacAverage + 0.0;
                    }
                    else if (Math.Abs(errorPercent) < 10)
                    {
                        calculatedDAC = dacAverage + 0.0;
                    }
                    else if (Math.Abs(errorPercent) < 20)
                    {
                        calculatedDAC = dacAverage + 0.25;
                    }
                    else if (Math.Abs(errorPercent) < 30)
                    {
                        calculatedDAC = dacAverage + 0.3;
                    }
                    else if (Math.Abs(errorPercent) < 40)
                    {
                        calculatedDAC = dacAverage + 0.4;
                    }
                    else if (Math.Abs(errorPercent) < 50)
                    {
                        calculatedDAC = dacAverage + 0.5;
                    }
                    else
                    {
                        calculatedDAC = dacAverage + 1.0;
                    }
                }
                else
                {
                    if (Math.Abs(errorPercent) < 5)
                    {
                        calculatedDAC = dacAverage + 0.0;
                    }
                    else if (Math.Abs(errorPercent) < 10)
                    {
                        calculatedDAC = dacAverage + 0.0;
                    }
                    else if (Math.Abs(errorPercent) < 20)
                    {
                        calculatedDAC = dacAverage - 0.2;
                    }
                    else if (Math.Abs(errorPercent) < 30)
                    {
                        calculatedDAC = dacAverage - 0.4;
                    }
                    else if (Math.Abs(errorPercent) < 40)
                    {
                        calculatedDAC = dacAverage - 0.4;
                    }
                    else if (Math.Abs(errorPercent) < 50)
                    {
                        calculatedDAC = dacAverage - 0.5;
                    }
                    else
                    {
                        calculatedDAC = dacAverage - 1.0;
                    }
                }
            }
            else
            {
                // For other setpoints there is no change within 5%, a step of ±0.5 for 5–10% and
                // ±1 for 10–20%. When flow is 20% or more low, setpoints of 60 and above add 2 (up
                // to 80%) or 3 (beyond 80%), and lower setpoints add 1. Any overflow of 10% or
                // more subtracts 1.
                if (errorPercent > 0)
                {
                    if (Math.Abs(errorPercent) < 5)
                    {
                        calculatedDAC = dacAverage + 0.0;
                    }
                    else if (Math.Abs(errorPercent) < 10)
                    {
                        calculatedDAC = dacAverage + 0.5;
                    }
                    else if (Math.Abs(errorPercent) < 20)
                    {
                        calculatedDAC = dacAverage + 1;
                    }
                    else if (Math.Abs(errorPercent) >= 20 & Math.Abs(errorPercent) <= 80 & FlowRateSetpoint >= 60)
                    {
                        // Example: setpoint 100 with FlowRate 50 gives an error of 50, which adds
                        // 2.
                        calculatedDAC = dacAverage + 2;
                    }
                    else if (Math.Abs(errorPercent) > 80 & FlowRateSetpoint >= 60)
                    {
                        calculatedDAC = dacAverage + 3;
                    }
                    else
                    {
                        calculatedDAC = dacAverage + 1.0;
                    }
                }
                else
                {
                    if (Math.Abs(errorPercent) < 5)
                    {
                        calculatedDAC = dacAverage + 0.0;
                    }
                    else if (Math.Abs(errorPercent) < 10)
                    {
                        calculatedDAC = dacAverage - 0.5;
                    }
                    else if (Math.Abs(errorPercent) < 20)
                    {
                        calculatedDAC = dacAverage - 1;
                    }
                    else
                    {
                        calculatedDAC = dacAverage - 1.0;
                    }
                }
            }

            // The new value joins the window and the output is the window's average, so each step
            // moves the valve by only part of the computed change.
            _DAC.Enqueue(calculatedDAC);
            double roundedDac = _DAC.Average();
            if (roundedDac > 255)
                roundedDac = 255;

            if (roundedDac < 0)
                roundedDac = 0;

            // The average is clamped to 0–255 first, and then the byte cast truncates it; for
            // example, 100.8 gives 100.
            _CalculatedProportionalValveDAC = (byte)roundedDac;
        }

        /// <summary>
        /// Creates the pressure and flow-rate windows with size 5 on first use. After that they are
        /// only cleared, never replaced.
        /// </summary>
        private void InitializeReadings()
        {
            if (_ReservoirPressureReadingsOver2Seconds == null)
                _ReservoirPressureReadingsOver2Seconds = new FixedConcurrentQueue<double>(5);

            if (_FlowRateReadingsOver2Seconds == null)
                _FlowRateReadingsOver2Seconds = new FixedConcurrentQueue<double>(5);
        }

        #endregion Methods
    }
}
