/*
 * Holds a heater's three double values C1, C2 and C3 and whether its controller is enabled, all
 * read-only.
 */
namespace Belrador.SL2.Interfaces
{
    public interface IHeaterConfig
    {
        double C1
        {
            get;
        }
        double C2
        {
            get;
        }
        double C3
        {
            get;
        }
        bool IsControllerEnabled
        {
            get;
        }
    }
}
