/*
 * Holds at most 255 FlowRateData records; enqueuing a 256th drops the oldest one.
 */
namespace Belrador.Common.Collections
{
    public class FlowRateDataCollection : FixedConcurrentQueue<FlowRateData>
    {
        #region Constructors
        public FlowRateDataCollection() : base(255)
        {
        }
        #endregion
    }
}
