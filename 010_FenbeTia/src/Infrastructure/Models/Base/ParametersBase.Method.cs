/*
 * Extends the non-generic ParametersBase, whose constructor takes the configuration and the
 * process status publisher, with settable properties: a header id, an in-oven flag, a method of
 * the type argument, a sequence item and the temperatures.
 */
using FenbeTia.Modules.Configuration.Models;
using FenbeTia.Modules.Sequence.Models;
using FenbeTia.Modules.Temperatures.Models;
using Belrador.MVVM.Process;

namespace FenbeTia.Infrastructure.Models.Base
{
    // Base
    internal abstract class ParametersBase<TofMethod> : FenbeTia.Infrastructure.Models.Base.ParametersBase
    {
        // Constructors
        internal ParametersBase(
            ConfigurationModel configuration,
            IProcessStatusPublisher processStatusPublisher)
            : base(configuration, processStatusPublisher)
        {
            // Complete
        }

        // Properties
        public long HeaderId { get; set; }
        public bool IsSampleInOven { get; set; }
        /// <summary>
        /// TofMethod has no constraint, so any type can serve as the method.
        /// </summary>
        public TofMethod Method { get; set; }
        public SequenceItem SequenceItem { get; set; }
        public TemperaturesModel Temperatures { get; set; }
    }
}
