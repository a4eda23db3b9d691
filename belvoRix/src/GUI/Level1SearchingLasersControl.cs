/*
 * Shows a loading image beside a one-line status message, and lets code on any thread replace that
 * message.
 */
using System.Windows.Forms;

namespace belvoRix.GUI
{
    using belvoRix.GUIUtils;
    using belvoRix.Properties;


    public partial class Level1SearchingLasersControl : CustomUserControl
    {
        public Level1SearchingLasersControl()
        {
            this.InitializeComponent();
        }

        public void SetDisplayText(string s)
        {
            // From a thread other than the label's own, the new text is queued to the UI thread
            // with BeginInvoke, so the caller does not wait.
            if (this.label1.InvokeRequired) {
                this.label1.BeginInvoke((MethodInvoker)delegate { this.label1.Text = s; });
            }
            else {
                this.label1.Text = s;
            }
        }
    }
}
