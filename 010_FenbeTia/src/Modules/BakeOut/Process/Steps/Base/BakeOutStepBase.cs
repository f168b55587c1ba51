/*
 * Common base for the bake-out steps: it sets the step's UniqueId from the given name and exposes
 * the shared temperatures model from the process parameters.
 */
using FenbeTia.Modules.BakeOut.Process.Parameters;
using FenbeTia.Models.Core.Base;
using FenbeTia.Infrastructure.Models.Base;
using FenbeTia.Modules.Temperatures.Models;

namespace FenbeTia.Modules.BakeOut.Process.Steps.Base
{
    internal abstract class BakeOutStepBase : StepBase<ProcessParameters>
    {
        internal BakeOutStepBase(CoreBase core, ProcessParameters parameters, string name) :
            base(core, parameters) { UniqueId = name; }

        protected TemperaturesModel TemperaturesModel { get { return Parameters.TemperaturesModel; } }
    }
}
