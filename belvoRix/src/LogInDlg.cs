using System.Drawing;
using System.Windows.Forms;

namespace belvoRix
{
    /// <summary>
    /// Modal password dialog. OK (or Enter) and Cancel (or Escape) close it; the caller checks
    /// InputString itself.
    /// </summary>
    public class LogInDlg : Form
    {
        private Label lblPassword;
        private TextBox tbPassword;
        private Button btnOk;
        private Button btnCancel;

        public LogInDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// What was typed in the password box.
        /// </summary>
        public string InputString
        {
            // Read it after ShowDialog returns. The box masks what is shown with '*', but Text
            // holds the characters as typed.
            get { return tbPassword.Text; }
        }

        private void InitializeComponent()
        {
            lblPassword = new Label();
            tbPassword = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblPassword.AutoSize = true;
            lblPassword.Location = new Point(12, 15);
            lblPassword.Name = "lblPassword";
            lblPassword.Text = "Password:";

            tbPassword.Location = new Point(80, 12);
            tbPassword.Name = "tbPassword";
            tbPassword.PasswordChar = '*';
            tbPassword.Size = new Size(160, 20);
            tbPassword.TabIndex = 0;

            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(84, 45);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "OK";

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(165, 45);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(254, 80);
            Controls.AddRange(new Control[] { lblPassword, tbPassword, btnOk, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LogInDlg";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Login";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
