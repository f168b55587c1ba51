/*
 * Holds the settings of one LX method as bindable durations, temperatures and on/off flags. Each
 * property setter goes through Prism's SetProperty, which stores the value and raises
 * PropertyChanged only when the new value differs from the stored one, so bound views refresh on
 * real changes. SetDefaultValues writes a fixed set of starting values through those same setters,
 * and ShallowClone copies the whole object field by field. The interface exposes every setting
 * except PreheatSampleDuration and MixingOvenPercentage, which are reachable only through the
 * concrete class.
 */
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;
using Prism.Mvvm;

namespace FenbeTia.Modules.Methods.Models.LX
{
    /// <summary>
    /// Exposes only property accessors, so code that holds this interface cannot reach
    /// SetDefaultValues, ShallowClone, PreheatSampleDuration or MixingOvenPercentage.
    /// </summary>
    public interface ILXMethodModel
    {


        double BackFillDuration { get; set; }
        double BakeOutDuration { get; set; }
        double DelayFlushDuration { get; set; }
        double FlushDuration { get; set; }
        double FocusDuration { get; set; }
        double GripperTemperature { get; set; }
        double InjectDuration { get; set; }
        double IntStdDuration { get; set; }
        bool IsHeatedAnalysis { get; set; }
        bool IsIntStdEnabled { get; set; }
        bool IsSurrogatePressurizationEnabled { get; set; }
        double LoopValveBlockTemperature { get; set; }
        double OvenTemperature { get; set; }
        double TransferLineTemperature { get; set; }
        double TransferLineToGCTemperature { get; set; }
   
    }
    public class LXMethodModel : BindableBase, ILXMethodModel, IFileModel<LXMethodModel>, IShallowCloneable<LXMethodModel>
    {
        #region Fields
 
        /// <summary>
        /// All backing fields are doubles or bools, so every setting is a value type with no shared
        /// references; this is what lets ShallowClone give a copy whose settings change
        /// independently of the original.
        /// </summary>
        private double _BackFillDuration;
        private double _BakeOutDuration;
        private double _DelayFlushDuration;
        private double _FlushDuration;
        private double _FocusDuration;
        private double _GripperTemperature;
        private double _InjectDuration;
        private double _IntStdDuration;
        private bool _IsHeatedAnalysis;
        private bool _IsIntStdEnabled;
        private bool _IsSurrogatePressurizationEnabled;
        private double _LoopValveBlockTemperature;
        private double _OvenTemperature;
        private double _TransferLineTemperature;
        private double _TransferLineToGCTemperature;
        #endregion

        #region Properties
        /// <summary>
        /// These two fields sit outside the Fields region and have no counterpart in
        /// ILXMethodModel; their properties follow the same SetProperty pattern as the others.
        /// </summary>
        private double _PreheatSampleDuration;
     
        private double _MixingOvenPercentage;
        public double PreheatSampleDuration
        {
            get { return _PreheatSampleDuration; }
            set { SetProperty(ref _PreheatSampleDuration, value); }
        }

        public double MixingOvenPercentage
        {
            get { return _MixingOvenPercentage; }
            set { SetProperty(ref _MixingOvenPercentage, value); }
        }


        public double BackFillDuration
        {
            get { return _BackFillDuration; }
            set { SetProperty(ref _BackFillDuration, value); }
        }

        public double BakeOutDuration
        {
            get { return _BakeOutDuration; }
            set { SetProperty(ref _BakeOutDuration, value); }
        }

        public double DelayFlushDuration
        {
            get { return _DelayFlushDuration; }
            set { SetProperty(ref _DelayFlushDuration, value); }
        }

        public double FlushDuration
        {
            get { return _FlushDuration; }
            set { SetProperty(ref _FlushDuration, value); }
        }

        public double FocusDuration
        {
            get { return _FocusDuration; }
            set { SetProperty(ref _FocusDuration, value); }
        }

        public double GripperTemperature
        {
            get { return _GripperTemperature; }
            set { SetProperty(ref _GripperTemperature, value); }
        }

        public double InjectDuration
        {
            get { return _InjectDuration; }
            set { SetProperty(ref _InjectDuration, value); }
        }

        public double IntStdDuration
        {
            get { return _IntStdDuration; }
            set { SetProperty(ref _IntStdDuration, value); }
        }

        public bool IsHeatedAnalysis
        {
            get { return _IsHeatedAnalysis; }
            set { SetProperty(ref _IsHeatedAnalysis, value); }
        }

        public bool IsIntStdEnabled
        {
            get { return _IsIntStdEnabled; }
            set { SetProperty(ref _IsIntStdEnabled, value); }
        }

        public bool IsSurrogatePressurizationEnabled
        {
            get { return _IsSurrogatePressurizationEnabled; }
            set { SetProperty(ref _IsSurrogatePressurizationEnabled, value); }
        }

        public double LoopValveBlockTemperature
        {
            get { return _LoopValveBlockTemperature; }
            set { SetProperty(ref _LoopValveBlockTemperature, value); }
        }

        public double OvenTemperature
        {
            get { return _OvenTemperature; }
            set { SetProperty(ref _OvenTemperature, value); }
        }

        public double TransferLineTemperature
        {
            get { return _TransferLineTemperature; }
            set { SetProperty(ref _TransferLineTemperature, value); }
        }

        public double TransferLineToGCTemperature
        {
            get { return _TransferLineToGCTemperature; }
            set { SetProperty(ref _TransferLineToGCTemperature, value); }
        }
        #endregion

        #region Public methods
      
        /// <summary>
        /// Assigns through the public setters rather than the fields, so each value that actually
        /// changes raises PropertyChanged, while one already equal to its default raises nothing.
        /// IsHeatedAnalysis, OvenTemperature, PreheatSampleDuration and MixingOvenPercentage are
        /// not assigned here and keep whatever they held before the call, which on a fresh instance
        /// is false or 0.
        /// </summary>
        public void SetDefaultValues()
        {
            BackFillDuration = 0;
            BakeOutDuration = 2;
            DelayFlushDuration = 0.1;
            FlushDuration = 0.5;
            FocusDuration = 0;
            GripperTemperature = 80;
            InjectDuration = 3;
            IntStdDuration = 0;
            IsIntStdEnabled = false;
            IsSurrogatePressurizationEnabled = false;
            LoopValveBlockTemperature = 100;
            TransferLineTemperature = 100;
            TransferLineToGCTemperature = 100;
        }

        #endregion

        /// <summary>
        /// MemberwiseClone copies each field, so the copy starts with the same numbers and flags,
        /// and later edits to either object leave the other unchanged. Fields inherited from
        /// BindableBase are copied the same way, including the PropertyChanged delegate, so
        /// handlers attached to the original at clone time are also attached to the copy.
        /// </summary>
        public LXMethodModel ShallowClone()
        {
            return (LXMethodModel)MemberwiseClone();
        }
    }
}
