/*
 * Gives typed access to the embedded images. The ResourceManager is created on first use from the
 * assembly's SelraTo.Properties.Resources resources and then reused. logo_tr fetches its bitmap
 * from it by name.
 */
using System.Drawing;
using System.Resources;

namespace SelraTo.Properties
{
    /// <summary>
    /// The images of Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("SelraTo.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap logo_tr
        {
            get { return (Bitmap)ResourceManager.GetObject("logo_tr"); }
        }
    }
}
