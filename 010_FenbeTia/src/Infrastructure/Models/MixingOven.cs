/*
 * Wraps the mixing oven's analog output and drives it. MixingOvenController turns a percentage
 * into a byte DAC value in Start. Agitate must then be called again and again to pulse that value
 * onto the output, and Stop writes zero and ends mixing. The output value and the mixing flag are
 * kept only in the controller.
 */
using FenbeTia.Infrastructure.Interfaces;
using Belrador.SL2.Models.Base;
using System;

namespace FenbeTia.Infrastructure.Models
{
    // Implementation
    internal class MixingOven :
        IMixingOven
    {
        // Variables
        private Belrador.SL2.Interfaces.IUnicardController _Controller;

        // Constructors
        internal MixingOven(Belrador.SL2.Interfaces.IUnicardController controller)
        {
            this._Controller = controller;
        }

        // Properties
        public IComponentSetValue<byte> MixingOvenDAC => this._Controller.GetAnalogOut("MixingOvenDAC");
    }

    internal class MixingOvenController
    {
        // Variables
        private MixingOven _MixingOven;
        /// <summary>
        /// Holds the last percentage passed to Start; nothing else reads it.
        /// </summary>
        private double _Percentage;
        /// <summary>
        /// Set by Start and never cleared, so it always refers to the most recent Start.
        /// </summary>
        private DateTime? _StartTime;

        // Constructors
        public MixingOvenController(MixingOven mixingOven)
        {
            this._MixingOven = mixingOven;
        }

        // Properties
        public byte DAC { get; private set; }
        public bool IsMixing { get; private set; }

        // Methods
        public void Agitate()
        {
            // When not mixing, nothing is written at all; Stop has already written zero.
            if (this.IsMixing == false) { return; }

            if (this._StartTime.HasValue == true)
            {
                DateTime date = DateTime.Now;
                // For the first 15 seconds after Start the DAC value is held on without pulsing.
                // For example, a start at 10:00:40 keeps the output on until 10:00:55.
                if (date.Subtract(this._StartTime.Value).TotalSeconds < 15)
                {
                    this._MixingOven.MixingOvenDAC.SetValue(this.DAC);
                    return;
                }
            }

            // After that, the clock's second decides. Seconds 0–30 of each minute output DAC and
            // seconds 31–59 output zero, which is 31 seconds on and 29 off. At 10:00:56 the output
            // goes to zero.
            if (DateTime.Now.Second <= 30)
            {
                this._MixingOven.MixingOvenDAC.SetValue(this.DAC);
            }
            else
            {
                this._MixingOven.MixingOvenDAC.SetValue(0);
            }
        }

        public void Start(double percentage)
        {
            this._Percentage = percentage;
            double myPercentage = (double)this._Percentage / 100.0;
            // Scales 0–100 percent onto 0–255 with Math.Round's default to-even rounding. So 50
            // gives 127.5, which becomes 128, and 100 gives 255.
            this.DAC = (byte)Math.Round((double)(myPercentage * 255.0), 0);
            this._StartTime = DateTime.Now;
            this.IsMixing = true;
        }

        public void Stop()
        {
            // Zero is written right away, because Agitate stops writing once IsMixing is false.
            this._MixingOven.MixingOvenDAC.SetValue(0);
            this.IsMixing = false;
        }
    }
}
