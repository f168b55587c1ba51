/*
 * Pairs a double reading with the local time it was created. Both setters are private, and the
 * shown code sets them only in the constructor.
 */
using System;

namespace Belrador.Common.Collections
{
   public class FlowRateItem
   {
      private DateTime _DT;
      private double _Value;

      public FlowRateItem( double value)
      {
         Value = value;
         DT = DateTime.Now;
      }

      public DateTime DT
      {
         get
         {
            return _DT;
         }

         private set
         {
            _DT = value;
         }
      }

      public double Value
      {
         get
         {
            return _Value;
         }

         private set
         {
            _Value = value;
         }
      }
   }
}
