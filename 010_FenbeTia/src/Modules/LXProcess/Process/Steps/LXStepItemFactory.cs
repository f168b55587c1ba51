/*
 * Lists the nine sample-run steps, IDs "0" to "8", for the status display. These IDs are the
 * strings carried by StepChangedEvent, such as "0" published right after the list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Belrador.MVVM.Modules.StepStatus.Models;

namespace FenbeTia.Modules.LXProcess.Process.Steps
{
    static class LXStepItemFactory
    {
        #region Methods

        public static IEnumerable<StepItem> Create()
        {
            return new ObservableCollection<StepItem>()
            {
                new StepItem("0", "Idle"),
                new StepItem("1", "Zone Equilibration"),
                new StepItem("2", "Sample Preheat"),
                new StepItem("3", "GC Ready"),
                new StepItem("4", "Move To Sample"),
                new StepItem("5", "Pressurize"),
                new StepItem("6", "Flushing Loop"),
                new StepItem("7", "Injection"),
                new StepItem("8", "System Bake")
            };
        }

        #endregion
    }
}
