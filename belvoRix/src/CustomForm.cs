using System.Windows.Forms;

namespace belvoRix
{
    /// <summary>
    /// Common base of the program's windows: double buffered, as the custom controls are.
    /// </summary>
    public class CustomForm : Form
    {
        public CustomForm()
        {
            DoubleBuffered = true;
        }
    }
}
