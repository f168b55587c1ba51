/*
 * Keeps a window of pressure readings. It judges the window stable when the share of readings
 * lying farther than variance from the oldest one is below percentage.
 */
using System;
using System.Linq;

namespace Belrador.Common.Collections
{
   public class PressureTracker : FixedConcurrentQueue<double>
   {
      public PressureTracker(int size) : base(size)
      {
      }

      public virtual bool IsStable(double variance, double percentage)
      {
         double first = this.First();
         double variantCount = 0;

         foreach (double current in this)
         {
            if (Math.Abs(current - first) > variance) variantCount++;
         }

         // Example: readings 10, 10.2, 11 and 10.1 with variance 0.5 give one outlier. The share
         // is 1/4 = 0.25, which counts as stable for percentage 0.3 but not for 0.25. On an empty
         // window, First throws before this line is reached.
         if (variantCount / Count < percentage) return true;
         return false;
      }
   }
}
