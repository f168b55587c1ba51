/*
 * Builds the two-entry option list, "No" first and then "Yes", each pairing a display label with
 * its YesNoTypes value. The shared YesNoOptions field is created once when the class is first
 * used, while GetYesNoOptions returns a new collection on each call.
 */
using Belrador.Common.Collections.YesNoCollection.Models;
using Belrador.Common.Collections.YesNoCollection.Enum;
using System.Collections.ObjectModel;

namespace Belrador.Common.Collections.YesNoCollection
{
    public static class YesNoOptionCollection
    {
        public static ObservableCollection<YesNoOption> GetYesNoOptions()
        {
            return new ObservableCollection<YesNoOption>()
            {
                GetNoOption(),
                GetYesOption()
            };
        }

        private static YesNoOption GetNoOption()
        {
            return new YesNoOption("No", YesNoTypes.No);
        }

        private static YesNoOption GetYesOption()
        {
            return new YesNoOption("Yes", YesNoTypes.Yes);
        }

        public static ObservableCollection<YesNoOption> YesNoOptions = GetYesNoOptions();
    }
}
