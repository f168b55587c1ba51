/*
 * Holds a list of CalibrationItem entries; the list is created empty in the constructor and cannot
 * be replaced from outside.
 */
using System.Collections.Generic;

namespace Belrador.SL2.Models.Serializable
{
    public class CalibrationCollections
    {
        public CalibrationCollections()
        {
            CalibrationItems = new List<CalibrationItem>();
        }
            
        public List<CalibrationItem> CalibrationItems { get; private set; }
    }
}
