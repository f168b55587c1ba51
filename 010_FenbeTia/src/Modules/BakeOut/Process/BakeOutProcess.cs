/*
 * Runs the bake-out as two steps that share one ProcessParameters: StepHoming, then S01_BakeOut.
 * CreateParameters loads the configuration and temperature settings from their default files. It
 * hands snapshots of them, with the process status publisher, to both steps. If homing fails the
 * bake-out step is not started, and in every case the status line is cleared at the end.
 */
using FenbeTia.Modules.BakeOut.Process.Parameters;
using FenbeTia.Modules.BakeOut.Process.Steps;
using FenbeTia.Modules.Configuration.ViewModels;
using FenbeTia.Modules.Temperatures.ViewModels;
using Belrador.MVVM.Process;

namespace FenbeTia.Modules.BakeOut.Process
{
    internal sealed class BakeOutProcess : ProcessBase
    {
        /// <summary>
        /// Core object handed to every step this process creates.
        /// </summary>
        private FenbeTia.Models.Core.Core _Core;

        internal BakeOutProcess(Prism.Events.EventAggregator eventAggregator, FenbeTia.Models.Core.Core core) :
            base(eventAggregator, "BakeOutProcess", "Default", false)
        {
            _Core = core;
        }

        private void CleanUp(bool isCancelled)
        {
            CleanUp();
            SetStatus(string.Empty);
        }

        /// <summary>
        /// Built fresh on each run, so edits made to the settings files between runs are picked up;
        /// the shallow clones leave the steps holding plain models rather than the short-lived view
        /// models.
        /// </summary>
        private ProcessParameters CreateParameters()
        {
            TemperaturesViewModel tempVM = new TemperaturesViewModel();
            tempVM.LoadDefaultFile();

            
            var configViewModel = new ConfigurationViewModel(EventAggregator);
            configViewModel.LoadDefaultFile();


            var parameters = new ProcessParameters(configViewModel.ShallowCloneOfUnderLyingModel(),
                ProcessStatusPublisher, tempVM.ShallowCloneOfUnderLyingModel());
           

            return parameters;
        }

        protected override bool PerformProcess(object obj)
        {
            bool processError = false;
            ProcessParameters parameters = CreateParameters();

            if (!processError)
            {
                // processError stays true after a failed step, so the following step is skipped.
                if (!PerformWork(new StepHoming(_Core, parameters)))
                    processError = true;
            }

            if (!processError)
            {
                if (!PerformWork(new S01_BakeOut(_Core, parameters)))
                    processError = true;
            }

            parameters = null;
            CleanUp(processError);
            // Returns true even when a step failed; a failure only decides which steps run.
            return true;
        }
    }
}
