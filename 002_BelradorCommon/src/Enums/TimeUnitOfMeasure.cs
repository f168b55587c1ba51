/*
 * Time units Minute, Hour and Day; zero-valued None marks an unset unit.
 */
namespace Belrador.Common.Enums {
    public enum TimeUnitOfMeasure {
        None = 0,
        Minute = 1,
        Hour = 2,
        Day = 3
    }
}
