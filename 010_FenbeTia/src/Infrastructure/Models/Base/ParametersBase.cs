/*
 * Base for parameter classes that need the instrument configuration and a process-status
 * publisher. Both are given once at construction, only the class itself can change them, and they
 * are visible only inside this assembly.
 */
using Belrador.MVVM.Process;
using FenbeTia.Modules.Configuration.Models;

namespace FenbeTia.Infrastructure.Models.Base
{
    internal abstract class ParametersBase
    {
        internal ParametersBase(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher)
        {
            Configuration = configuration;
            ProcessStatusPublisher = processStatusPublisher;
        }


        internal ConfigurationModel Configuration { get; private set; }

        internal IProcessStatusPublisher ProcessStatusPublisher { get; private set; }
    }
}
