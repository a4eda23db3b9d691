/*
 * Holds one process-wide object, reached through Instance and created on first access, that owns
 * the MvcFactory, the login Session and shared default fonts.
 */
using belvoRix.Logic;

namespace belvoRix.Infrastructure
{
    public class Registry
    {
        private static Registry _instance;

        /// <summary>
        /// Private, so the only instance is the one the Instance getter creates.
        /// </summary>
        private Registry()
        {
            MvcFactory = new MvcFactory();
            Session = new Session();
        }

        public MvcFactory MvcFactory { get; private set; }
        public Session Session { get; private set; }

        /// <summary>This build carries the Synotia name, logo and icon.</summary>
        public bool Branded { get { return true; } }
        /// <summary>
        /// Each font is created once along with the registry and is shared by every caller.
        /// </summary>
        public System.Drawing.Font DefaultLabelFont { get; } = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        public System.Drawing.Font DefaultTextBoxFont { get; } = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);

        public static Registry Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Registry();
                }
                return _instance;
            }
        }
    }
}
