using System.ComponentModel;
using System.Text.RegularExpressions;

namespace belvoRix.Logic
{
    /// <summary>
    /// A platform and head pair; two types are equal when both match.
    /// </summary>
    public class LaserType : System.IEquatable<LaserType>
    {
        public static LaserType Unknown = new LaserType(LaserPlatform.Unknown, LaserHead.Unknown);

        public LaserPlatform Platform { get; private set; }
        public LaserHead Head { get; private set; }

        public LaserType(LaserPlatform platform, LaserHead head)
        {
            Platform = platform;
            Head = head;
        }

        //Overloading necessary functions:
        #region Equal, Hash and ToString
        public override int GetHashCode()
        {
            return Platform.GetHashCode() ^ Head.GetHashCode();
        }

        public bool Equals(LaserType laserType)
        {
            // Throws if laserType is null, which is also what Equals(object) passes for a
            // non-LaserType.
            return Platform == laserType.Platform && Head == laserType.Head;
        }

        /// <summary>
        /// This does not override object.Equals, so collections using object equality compare
        /// references unless they call the IEquatable overload.
        /// </summary>
        public bool Equals(object o)
        {
            return Equals(o as LaserType);
        }

        public override string ToString()
        {
            return getName();
        }
        #endregion Equal and Hash

        private string getName()
        {
            // When head and platform share a description only one name is shown, otherwise it
            // reads as head@platform.
            if (PlatformName() == HeadName())
            {
                return HeadName();
            }
            return (HeadName() + "@" + PlatformName());
        }

        /// <summary>
        /// Gets the "real" description out of a enum entry.
        /// </summary>
        /// <returns>Description atrib if availible if not then ToString() result.</returns>
        public string HeadName()
        {
            return GetEnumDescription(Head);
        }

        public string PlatformName()
        {
            return GetEnumDescription(Platform);
        }

        /// <summary>
        /// Gets the "real" description out of a enum entry.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Description atrib if availible if not then ToString() result.</returns>
        public static string GetEnumDescription(System.Enum  value)
        {
            // Returns the Description attribute text if present, otherwise the enum member name.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }
    }

    /// <summary>
    /// A rule for laser identification.
    /// </summary>
    public class LaserIdentificationRule : System.IEquatable<LaserIdentificationRule>
    {
        private Regex _firmwareNumberRegex;
        private Regex _modelNumberRegex;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="firmwareNumberRegexString"> Regex for firmware number. Null results in identification
        /// based only on the model number. All regular capitals/lowercase combinations of input strings
        /// are tested to find a match.</param>
        /// <param name="modelNumberRegexString"> Regex for model number. Null results in identification
        /// based only on the firmware number. All regular capitals/lowercase combinations of input strings
        /// are tested to find a match.</param>
        public LaserIdentificationRule(string firmwareNumberRegexString, string modelNumberRegexString)
        {
            // Both patterns ignore case and are compiled, so construction cost is paid once per
            // rule.
            if (firmwareNumberRegexString != null)
            {
                _firmwareNumberRegex = new Regex(firmwareNumberRegexString, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            }
            else
            {
                _firmwareNumberRegex = null;
            }

            if (modelNumberRegexString != null)
            {
                _modelNumberRegex = new Regex(modelNumberRegexString, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            }
            else
            {
                _modelNumberRegex = null;
            }
        }

        //Overloading necessary functions:
        #region Equal and Hash

        public override int GetHashCode()
        {
            // Throws if the firmware regex is null, which the constructor allows.
            if (_modelNumberRegex == null)
            {
                return _firmwareNumberRegex.GetHashCode();
            }
            else
            {
                return _firmwareNumberRegex.GetHashCode() ^ _modelNumberRegex.GetHashCode();
            }
        }

        public bool Equals(LaserIdentificationRule other)
        {
            // Regex instances are compared by reference, so two rules built from the same pattern
            // strings are not equal.
            return _firmwareNumberRegex == other._firmwareNumberRegex && _modelNumberRegex == other._modelNumberRegex;
        }

        public bool Equals(object o)
        {
            return Equals(o as LaserIdentificationRule);
        }

        #endregion Equal and Hash

        /// <summary>
        /// Tests if identification rule matches identifying strings of a laser.
        /// </summary>
        /// <param name="firmwareNumber"> A firmware number in the form of a string, or empty/null.</param>
        /// <param name="modelNumber"> A model number in the form of a string, or empty/null.</param>
        /// <returns></returns>
        public bool Matches(string firmwareNumber, string modelNumber)
        {
            if (Matches(firmwareNumber))
            {
                // A model regex with a null model string fails; a rule without a model regex
                // accepts any model.
                if (_modelNumberRegex != null && modelNumber != null)
                {
                    return _modelNumberRegex.Match(modelNumber).Success;
                }
                else
                {
                    return _modelNumberRegex == null;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Tests if identification rule matches identifying firmware string of a laser.
        /// </summary>
        /// <param name="firmwareNumber"> A firmware number in the form of a string, or empty/null.</param>
        /// <returns></returns>
        public bool Matches(string firmwareNumber)
        {
            // A null firmware regex matches everything, including a null firmware string.
            if (_firmwareNumberRegex == null)
            {
                return true;
            }
            else
            {
                // Throws when firmwareNumber is null and a firmware regex is set.
                return _firmwareNumberRegex.Match(firmwareNumber).Success;
            }
        }
    }
}
