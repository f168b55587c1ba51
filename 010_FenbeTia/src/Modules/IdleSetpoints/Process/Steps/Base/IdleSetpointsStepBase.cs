/*
 * Base for idle-run steps: it stores the given name as UniqueId only, leaving GroupId and
 * Description to the base class, and gives subclasses direct access to the run's temperatures.
 */
using FenbeTia.Infrastructure.Models.Base;
using FenbeTia.Modules.IdleSetpoints.Process.Parameters;
using FenbeTia.Models.Core.Base;
using FenbeTia.Modules.Temperatures.Models;

namespace FenbeTia.Modules.IdleSetpoints.Process.Steps.Base
{
    internal abstract class IdleSetpointsStepBase : StepBase<IdleParameters>
    {
        #region Constructors

        internal IdleSetpointsStepBase(CoreBase core, IdleParameters parameters, string name)
            : base(core, parameters)
        {
            this.UniqueId = name;
        }

        #endregion

        #region Properties

        protected TemperaturesModel Temperatures
        {
            get { return this.Parameters.Temperatures; }
        }

        #endregion
    }
}
