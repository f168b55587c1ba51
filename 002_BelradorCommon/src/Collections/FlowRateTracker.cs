/*
 * Estimates a flow rate from a sliding window of timestamped readings. Each Enqueue adds a
 * FlowRateItem and then derives one rate from the oldest and newest items in the window. That rate
 * goes into a second queue of the same size, and FlowRate returns the mean of those stored rates.
 */
using System.Linq;

namespace Belrador.Common.Collections
{
   public class FlowRateTracker : FixedConcurrentQueue<FlowRateItem>
   {
      #region Variables
      private double _CanisterVolume;
      private FixedConcurrentQueue<double> _FlowRates;
      private double _Atmosphere;
      #endregion

      #region Constructors
      public FlowRateTracker(int size, double canisterVolume, double atmosphere = 14.7) : base(size)
      {
         _CanisterVolume = canisterVolume;
         _FlowRates      = new FixedConcurrentQueue<double>(size);
         _Atmosphere     = atmosphere;
      }
      #endregion

      #region Public Properties
      public double FlowRate
      {
         get
         {
            // DefaultIfEmpty makes the result 0 until a rate has been stored.
            return _FlowRates.DefaultIfEmpty().Average();
         }
      }
      #endregion

      #region Member Methods
      public override void Enqueue( FlowRateItem obj)
      {
         base.Enqueue( obj);
         CalculateFlowRate();
      }
      #endregion

      #region Private Methods
      private void CalculateFlowRate()
      {
         double dP = this.Last().Value - this.First().Value;
         double dT = this.Last().DT.Subtract(this.First().DT).TotalSeconds;
         // With a single item, or with equal timestamps at both ends, dT is 0 and no rate is
         // added.
         if (dT == 0)
            return;

         // Example: readings 0 and 1.47 taken 30 s apart, with atmosphere 14.7 and canister volume
         // 6000, give 0.1 × 6000 × 2 = 1200 per minute.
         double flowRate = (dP / _Atmosphere) * _CanisterVolume * (60 / dT);

         _FlowRates.Enqueue(flowRate);
      }
      #endregion
   }
}
