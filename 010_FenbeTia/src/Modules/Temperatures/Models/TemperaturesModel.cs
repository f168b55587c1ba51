/*
 * Holds the bake-out timeout and the heater setpoints for bake-out and idle, each an integer
 * except the double timeout. Every setter goes through SetProperty, which stores the value and
 * raises PropertyChanged only when it differs. The temperatures view model listens to those events
 * to mark unsaved changes and to refresh its own bindings. ShallowClone gives callers a copy of
 * the current values.
 */
namespace FenbeTia.Modules.Temperatures.Models
{
    using Prism.Mvvm;

    using Belrador.MVVM.Interfaces;
    using Belrador.MVVM.Models;
    
    public class TemperaturesModel : BindableBase, ITemperaturesModel, IFileModel<TemperaturesModel>, IShallowCloneable<TemperaturesModel>
    {
        public TemperaturesModel()
        { 
        }

        /// <summary>
        /// With loadDefaults false every value stays zero, as with the parameterless constructor;
        /// with true only BakeOutTimeOut becomes 10.0.
        /// </summary>
        public TemperaturesModel(bool loadDefaults)
        {
            if (loadDefaults)
            {
                SetDefaultValues();
            }
        }

        private double _BakeOutTimeOut;
        public double BakeOutTimeOut
        {
            get { return _BakeOutTimeOut; }
            set
            {
                // The name string passed here must match the property name exactly, because the
                // view model re-raises it for its own property of the same name; a mismatch would
                // leave bindings stale.
                SetProperty(ref _BakeOutTimeOut, value, "BakeOutTimeOut");
            }
        }

        private int _BakeOutGripper;
        public int BakeOutGripper
        {
            get { return _BakeOutGripper; }
            set
            {
                SetProperty(ref _BakeOutGripper, value, "BakeOutGripper");
            }
        }

        private int _BakeOutTransferLine;
        public int BakeOutTransferLine
        {
            get { return _BakeOutTransferLine; }
            set
            {
                SetProperty(ref _BakeOutTransferLine, value, "BakeOutTransferLine");
            }
        }

        private int _BakeOutOven;
        public int BakeOutOven
        {
            get { return _BakeOutOven; }
            set
            {
                SetProperty(ref _BakeOutOven, value, "BakeOutOven");
            }
        }

        private int _BakeOutLoop;
        public int BakeOutLoop
        {
            get { return _BakeOutLoop; }
            set
            {
                SetProperty(ref _BakeOutLoop, value, "BakeOutLoop");
            }
        }

        private int _BakeOutLineJunction;
        public int BakeOutLineJunction
        {
            get { return _BakeOutLineJunction; }
            set
            {
                SetProperty(ref _BakeOutLineJunction, value, "BakeOutLineJunction");
            }
        }

        private int _BakeOutTranferLineTo7200;
        public int BakeOutTranferLineTo7200
        {
            get { return _BakeOutTranferLineTo7200; }
            set
            {
                SetProperty(ref _BakeOutTranferLineTo7200, value, "BakeOutTranferLineTo7200");
            }
        }

        private int _IdleTranferLineTo7200;
        public int IdleTranferLineTo7200
        {
            get { return _IdleTranferLineTo7200; }
            set
            {
                SetProperty(ref _IdleTranferLineTo7200, value, "IdleTranferLineTo7200");
            }
        }

        private int _IdleLineJunction;
        public int IdleLineJunction
        {

            get { return _IdleLineJunction; }
            set
            {
                SetProperty(ref _IdleLineJunction, value, "IdleLineJunction");
            }
        }

        private int _IdleLoop;
        public int IdleLoop
        {
            get { return _IdleLoop; }
            set
            {
                SetProperty(ref _IdleLoop, value, "IdleLoop");
            }
        }

        private int _IdleOven;
        public int IdleOven
        {
            get { return _IdleOven; }
            set
            {
                // Setting IdleOven to 150 when it already holds 150 raises nothing, so no unsaved
                // change is recorded.
                SetProperty(ref _IdleOven, value, "IdleOven");
            }
        }

        private int _IdleTransferLine;
        public int IdleTransferLine
        {
            get { return _IdleTransferLine; }
            set
            {
                SetProperty(ref _IdleTransferLine, value, "IdleTransferLine");
            }
        }

        private int _IdleGripper;
        public int IdleGripper
        {
            get { return _IdleGripper; }
            set
            {
                SetProperty(ref _IdleGripper, value, "IdleGripper");
            }
        }

        /// <summary>
        /// Writes the field directly, so no PropertyChanged is raised and the view model's
        /// unsaved-changes flag stays as it was; the twelve integer setpoints keep their current
        /// values rather than being reset.
        /// </summary>
        public void SetDefaultValues()
        {
            _BakeOutTimeOut = 10.0;
        }

        public TemperaturesModel ShallowClone()
        {
            // MemberwiseClone copies each field value, and the settings are all numeric, so later
            // edits to one object's settings leave the other's values unchanged.
            return (TemperaturesModel) base.MemberwiseClone();
        }
    }
}
