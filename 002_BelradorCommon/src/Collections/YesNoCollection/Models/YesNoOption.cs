/*
 * Option model that pairs a display name with a YesNoTypes value. Both constructors only forward
 * to OptionModelBase and add nothing of their own.
 */
using Belrador.Common.Collections.OptionModels;
using Belrador.Common.Collections.YesNoCollection.Enum;

namespace Belrador.Common.Collections.YesNoCollection.Models
{
    public class YesNoOption : OptionModelBase<YesNoTypes>
    {
        #region Constructors

        public YesNoOption() : base()
        {
        }

        public YesNoOption(string displayName, YesNoTypes yesNoValue) : base(displayName, yesNoValue)
        {
        }

        #endregion Constructors
    }
}
