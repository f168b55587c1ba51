/*
 * Three-valued answer in which 0, the default value, means Error rather than No.
 */
namespace Belrador.Common.Collections.YesNoCollection.Enum {
    public enum YesNoTypes {
        Error = 0, //Invalid
        No = 1,
        Yes = 2
    }
}
