/*
 * Pairs a CommonValvePosition with its dropdown label, taken from GetDisplayName unless a label is
 * passed. The parameterless form keeps the base defaults: "Default" and
 * default(CommonValvePosition).
 */
using Belrador.IMS.Enums;
using Belrador.IMS.Models.DropDownOptions.OptionModels.Base;

namespace Belrador.IMS.Models.DropDownOptions.OptionModels
{
    public class ValvePositionOption : OptionModelBase<CommonValvePosition>
    {
        #region Ctor

        public ValvePositionOption() { }

        public ValvePositionOption(CommonValvePosition position) : base(position.GetDisplayName(), position) { }

        public ValvePositionOption(CommonValvePosition position, string displayName) : base(displayName, position) { }

        #endregion
    }
}
