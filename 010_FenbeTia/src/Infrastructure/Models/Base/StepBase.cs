/*
 * Base classes for process steps built on CoreBase. Every step gets a 60-minute timeout, a
 * "Skipping" status when skipped, and error text prefixed with its UniqueId. The generic form also
 * keeps a typed parameters object and takes its status publisher from that object.
 */
using FenbeTia.Models.Core.Base;
using Belrador.Common.Functions.Format.DateTimes;
using System;

namespace FenbeTia.Infrastructure.Models.Base
{
    // Base
    internal abstract class StepBase : CoreBase
    {
        // Constructors
        public StepBase(CoreBase core, Belrador.MVVM.Process.IProcessStatusPublisher processStatusPublisher)
            : base(core, processStatusPublisher)
        {
            // The timeout is switched on at 60 minutes before any derived constructor body runs,
            // so a derived step can still change these values.
            base.IsTimeOutEnabled = true;
            base.TimeOutMinutes = 60;
        }

        protected override bool Skip()
        {
            // The status is published before the base skip runs, so observers see "Skipping"
            // first.
            this.SetStatus("Skipping");
            return base.Skip();
        }

        protected virtual bool SetError(string message, bool isErrored = true)
        {
            // Formats the text as "{UniqueId}) Error: {message}", so UniqueId 4 and "Leak" give
            // "4) Error: Leak". IsErrored is assigned after the base call, so the isErrored
            // argument is the value this method leaves.
            bool value = base.SetError(string.Format("{0}) Error: {1}", this.UniqueId, message));
            base.IsErrored = isErrored;
            return value;
        }

        protected void SetStatusByMinutes(string message, TimeSpan actual, TimeSpan setpoint)
        {
            base.SetStatus(Minutes.Format(message, actual, setpoint));
        }
    }

    internal abstract class StepBase<TofParameters> : StepBase where TofParameters : ParametersBase
    {
        // Constructors
        public StepBase(CoreBase core, TofParameters parameters)
            : base(core, parameters.ProcessStatusPublisher)
        {
            // The base constructor has already taken the publisher from these parameters, so a
            // null parameters object fails before this assignment.
            this.Parameters = parameters;
        }

        // Properties
        protected virtual TofParameters Parameters { get; private set; }
    }
}
