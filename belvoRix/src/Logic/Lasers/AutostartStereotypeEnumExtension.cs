/*
 * Reads the Description attribute text of an AutostartStateStereotype value through reflection on
 * its enum field.
 */
namespace belvoRix.Logic.Lasers
{
    public static class AutostartStereotypeEnumExtension
    {
        public static string Description(this AutostartStateStereotype val)
        {
            System.ComponentModel.DescriptionAttribute[] attributes = (System.ComponentModel.DescriptionAttribute[])val.GetType().GetField(val.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            // Yields an empty string when the member has no Description attribute.
            return attributes.Length > 0 ? attributes[0].Description : string.Empty;
        }
    }
}
