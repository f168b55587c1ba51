/*
 * Lists eight step items, IDs "0" to "7", for the idle run's status display. S01_IdleSetpoints
 * announces "0" on that list even though its own UniqueId is "IdleSetpoints".
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Belrador.MVVM.Modules.StepStatus.Models;

namespace FenbeTia.Modules.IdleSetpoints.Process.Steps
{
    static class IdleStepItemFactory
    {
        #region Methods

        public static IEnumerable<StepItem> Create()
        {
            return new ObservableCollection<StepItem>()
            {
                new StepItem("0", "Idle"),
                new StepItem("1", "Zone Equilibration"),
                new StepItem("2", "GC Ready"),
                new StepItem("3", "Move To Sample"),
                new StepItem("4", "Pressurize"),
                new StepItem("5", "Flushing Loop"),
                new StepItem("6", "Injection"),
                new StepItem("7", "System Flush"),
            };
        }

        #endregion
    }
}
