using Belrador.Common.Collections.YesNoCollection.Enum;

namespace Belrador.Common.Collections.YesNoCollection.Converters
{
    public static class YesNoTypesConverter
    {
        #region Methods

        /// <summary>
        /// Returns true if yesNoValue is YesNoTypes.Yes.
        /// </summary>
        /// <param name="yesNoValue"></param>
        /// <returns></returns>
        public static bool ToBoolean(YesNoTypes yesNoValue)
        {
            bool returnValue = false;

            if (yesNoValue.Equals(YesNoTypes.Yes))
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Converts the specified bool value to YesNoType.
        /// </summary>
        /// <param name="boolValue">boolean to convert</param>
        /// <returns>Returns YesNoTypes.Yes if boolValue is true.  Returns YesNoTypes.No if the boolValue is false.</returns>
        public static YesNoTypes ToYesNoTypes(bool boolValue)
        {
            YesNoTypes returnValue = YesNoTypes.Error;

            if (boolValue)
            {
                returnValue = YesNoTypes.Yes;
            }
            else
            {
                returnValue = YesNoTypes.No;
            }

            return returnValue;
        }

        #endregion Methods
    }
}
