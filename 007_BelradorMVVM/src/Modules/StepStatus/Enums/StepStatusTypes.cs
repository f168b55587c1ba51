/*
 * Step states numbered in order from zero to five.
 */
namespace Belrador.MVVM.Modules.StepStatus.Enums
{
    public enum StepStatusTypes
    {
        Visible = 0,
        Running = 1,
        Complete = 2,
        Errored = 3,
        Skipped = 4,
        Disabled = 5
    }
}
