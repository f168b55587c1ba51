
namespace Belrador.SL2.Models.Serializable
{
    /// <summary>
    /// Used in all Calibrated Values in the test console to serialize and de-serialize values.
    /// </summary>
    public class CalibrationItem
    {
        public string Key { get; set; }
        public byte BoardNumber { get; set; }
        public int Gain { get; set; }
        public int Zero { get; set; }

        public CalibrationItem()
        {

        }
    }
}
