/*
 * Common base for the sample-run steps: it ties each step to the shared LXParameters and announces
 * the step on the event aggregator when it starts. It also stops the step timer on finish and
 * copies every error onto the queued sequence item.
 */
using Belrador.MVVM.Modules.StepStatus.Events;
using FenbeTia.Infrastructure.Models.Base;
using FenbeTia.Modules.LXProcess.Process.Parameters;
using FenbeTia.Models.Core.Base;
using FenbeTia.Modules.Methods.Models.LX;

namespace FenbeTia.Modules.LXProcess.Process.Steps.Base
{
    internal abstract class LXStepBase : StepBase<LXParameters>
    {
        #region Constructors

        internal LXStepBase(CoreBase core, LXParameters parameters)
            : base(core, parameters)
        {

        }

        /// <summary>
        /// Uses one id as UniqueId, GroupId and Description, so a step built with "3" publishes "3"
        /// when it starts.
        /// </summary>
        internal LXStepBase(CoreBase core, LXParameters parameters, string id)
            : base(core, parameters)
        {
            UniqueId = id;
            GroupId = id;
            Description = id;
        }

        #endregion

        #region Properties

        protected LXMethodModel Method
        {
            get { return Parameters.Method; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stops the timer before the base finish runs, so no further Tick calls follow once the
        /// step is done.
        /// </summary>
        protected override bool Finish()
        {
            base.StopTimer();

            return base.Finish();
        }

        /// <summary>
        /// Mirrors the step's Error onto the sequence item, which lets the sequence view show the
        /// message of the step that failed.
        /// </summary>
        protected override bool SetError(string value, bool isErrored = true)
        {
            bool isChanged = base.SetError(value, isErrored);

            Parameters.SequenceItem.Error = Error;

            return isChanged;
        }

        /// <summary>
        /// Publishes the step change before the base start, so the status display moves to this
        /// step even if the base start then fails.
        /// </summary>
        protected override bool Start()
        {
            StepChangedEvent();

            return base.Start();
        }

        protected void StepChangedEvent()
        {
            if( this.EventAggregator != null)
                this.EventAggregator.GetEvent<StepChangedEvent>().Publish(new StepChangedEventArgs(UniqueId));
        }

        #endregion
    }
}
