/*
 * Read-only contract for a step that has an id, a description and a status.
 */
using Belrador.MVVM.Modules.StepStatus.Enums;

namespace Belrador.MVVM.Modules.StepStatus.Models
{
    public interface IStepItem
    {
        string Description { get; }
        string Id { get; }
        StepStatusTypes Status { get; }
    }
}
