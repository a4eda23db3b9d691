/*
 * Base for physical quantities that keeps one double in the unprefixed SI unit and converts it on
 * the way in and out. The constructor scales a value given with a Prefix down to the base unit,
 * and WithPrefix scales it back up for any prefix. The comparison operators compare the stored
 * base values, so quantities entered with different prefixes still order correctly.
 */
namespace belvoRix.Infrastructure
{
    /// <summary>
    /// This class helps store unit-independent representations of values with units. Any subclass' constructor
    /// should set the corresponding value in SiUnitValue.Prefix mode.
    /// </summary>
    public abstract class SiUnitValue
    {
        public enum Prefix
        {
            µ,
            m,
            None,
            k,
            M
        }

        /// <summary>
        /// Holds the value in the base unit, so 250 mA is stored as 0.25.
        /// </summary>
        private double _prefixlessValue =0;
        /// <summary>
        /// Divides by the prefix factor: 0.25 with m gives 250 and 2500 with k gives 2.5, while
        /// None returns the stored value.
        /// </summary>
        public double WithPrefix(Prefix prefix)
        {
            switch (prefix)
            {
                case Prefix.µ:
                    return _prefixlessValue * 1e6;
                case Prefix.m:
                    return _prefixlessValue * 1000;
                case Prefix.k:
                    return _prefixlessValue / 1000;
                case Prefix.M:
                    return _prefixlessValue / 1e6;
                default:
                    return _prefixlessValue;
            }
        }
        /// <summary>
        /// Implementations need not override this method.
        /// </summary>
        public SiUnitValue(double value, Prefix prefix = Prefix.None)
        {
            // A prefix outside the five named values matches no case and leaves the stored value
            // at 0.
            switch (prefix)
            {
                case Prefix.None:
                    _prefixlessValue = value;
                    break;                    
                case Prefix.µ:
                    _prefixlessValue = value / 1e6;
                    break;
                case Prefix.m:
                    _prefixlessValue = value / 1000;
                    break;
                case Prefix.k:
                    _prefixlessValue = value * 1000;
                    break;
                case Prefix.M:
                    _prefixlessValue = value * 1e6;
                    break;
            }            
        }
        /// <summary>
        /// Every subclass should implement this method, so it can return title-recognized strings.
        /// </summary>
        public virtual string ToString(Prefix prefix)
        {
            // Uses the current culture, so the decimal separator may differ from the subclasses'
            // en-US output.
            return WithPrefix(prefix).ToString();
        }
        public abstract string ToString(string unit);
        /// <summary>
        /// Operands may be different subclasses; only the stored base values are compared.
        /// </summary>
        public static bool operator <(SiUnitValue su1, SiUnitValue su2)
        {
            return su1._prefixlessValue < su2._prefixlessValue;
        }
        public static bool operator >(SiUnitValue su1, SiUnitValue su2)
        {
            return su1._prefixlessValue > su2._prefixlessValue;
        }
        public static bool operator <=(SiUnitValue su1, SiUnitValue su2)
        {
            return su1._prefixlessValue <= su2._prefixlessValue;
        }
        public static bool operator >=(SiUnitValue su1, SiUnitValue su2)
        {
            return su1._prefixlessValue >= su2._prefixlessValue;
        }
    }
}
