using System;

namespace Belrador.Common.Data {
    /// <summary>
    /// Represents a range of values, comparable via IComparable.
    /// </summary>
    /// <typeparam name="T">
    /// Any primitive data type (except 'object', as all 'comparable' types must have a lower bound of... well, '*object*')
    /// </typeparam>
    public partial class Range<T> where T : IComparable<T> {

        private T _Max;
        private T _Min;

        public Range() { }

        public Range(T min, T max) {
            Max = max;
            Min = min;
        }

        #region All
        public virtual T Max { get { return _Max; } protected set { _Max = value; } }

        public virtual T Min { get { return _Min; } protected set { _Min = value; } }

        public bool IsValid() {
            return Min.CompareTo(Max) <= 0;
        }

        public bool IsInsideRange(Range<T> range, bool isInclusive) {
            return IsValid()
                   && range.IsValid()
                   && range.ContainsValue(Min, isInclusive)
                   && range.ContainsValue(Max, isInclusive);
        }

        public bool ContainsRange(Range<T> range, bool isInclusive) {
            return IsValid()
                   && range.IsValid()
                   && ContainsValue(range.Min, isInclusive)
                   && ContainsValue(range.Max, isInclusive);
        }

        public virtual void SetMax(T value) {
            Max = value;
        }

        public virtual void SetMin(T value) {
            Min = value;
        }

        /// <summary>
        /// Show this Range in a bracketed format
        /// </summary>
        public override string ToString() {
            return string.Format("[{0} - {1}]", Min, Max);
        }

        #endregion

    }


    public class Range : Range<double> {
        public Range() { }
        public Range(double min, double max) : base(min, max) { }
    }
}
