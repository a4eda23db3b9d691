/*
 * Describes a fault by a numeric code and two names, where code 0 means no fault; None builds that
 * case, and the two-argument constructor uses its one name as both the full and the short name.
 */
namespace belvoRix.Logic
{
    public class Fault
    {
        public int Code { get; private set; }
        public string ShortName { get; private set; }
        public string FullName { get; private set; }

        public bool IsFault
        {
            get
            {
                return Code != 0;
            }
        }

        public static Fault None()
        {
            return new Fault(0, "None", "None");
        }

        public Fault(int code, string fullName)
        {
            Code = code;
            ShortName = fullName;
            FullName = fullName;
        }

        public Fault(int code, string fullName, string shortName)
        {
            Code = code;
            ShortName = shortName;
            FullName = fullName;
        }
    }
}
