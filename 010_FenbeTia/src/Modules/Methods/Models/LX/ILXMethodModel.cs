/*
 * Gives a read-only view of an LX method's parameters: step durations, zone temperatures, a mixing
 * oven percentage, and flags for internal standard, surrogate pressurization and heated analysis.
 * Every numeric value is a double, and the interface has no setters.
 */
namespace FenbeTia.Modules.Methods.Models.LX
{
    public interface ILXMethodModel
    {
        double BackFillDuration { get; }
        double BakeOutDuration { get; }
        double DelayFlushDuration { get; }
        double FlushDuration { get; }
        double FocusDuration { get; }
        double GripperTemperature { get; }
        double InjectDuration { get; }
        double IntStdDuration { get; }
        bool IsIntStdEnabled { get; }
        bool IsSurrogatePressurizationEnabled { get; }
        double LoopValveBlockTemperature { get; }
        double TransferLineTemperature { get; }
        double TransferLineToGCTemperature { get; }
        double OvenTemperature { get; }
        bool IsHeatedAnalysis { get; }
        double PreheatSampleDuration { get; }
        double MixingOvenPercentage { get; }
    }
}
