/*
 * Dialog that shows command lines in an editable text box and passes each non-blank line to the
 * given send delegate when Send is clicked.
 */
using System;
using System.Windows.Forms;

namespace belvoRix.Lysa.ViewController
{
    public partial class CliClipboardWindow : CustomForm
    {
        private readonly CliWindow.SendCommandDelegate _sendCommandDelegate;
        public CliClipboardWindow(CliWindow.SendCommandDelegate sendCommandDelegate, string[] initalLines)
        {
            InitializeComponent();
            _sendCommandDelegate = sendCommandDelegate;
            foreach (string s in initalLines)
            {                
                // Each line is followed by a newline, so Send later sees a trailing empty line and
                // skips it.
                textBox.Text += s + Environment.NewLine;
            }
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            foreach(string line in textBox.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
            {
                // Whitespace-only lines are skipped, so if every line is blank nothing is sent and
                // the window stays open.
                if(line.Trim().Length > 0)
                {
                    _sendCommandDelegate?.Invoke(line);
                    Close();
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
