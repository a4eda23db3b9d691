/*
 * Shows a fixed About dialog whose title and label take the running application's product name and
 * version.
 */
using System.Drawing;
using System.Windows.Forms;

namespace belvoRix
{
    /// <summary>
    /// Shows the running program's name and version; OK closes it.
    /// </summary>
    public class AboutDlg : Form
    {
        private Label lblProduct;
        private Button btnOk;

        public AboutDlg()
        {
            InitializeComponent();
            Text = "About " + Application.ProductName;
            lblProduct.Text = Application.ProductName + "\r\nVersion " + Application.ProductVersion;
        }

        /// <summary>
        /// OK is both the accept and the cancel button, so Enter and Escape both close the dialog
        /// with OK.
        /// </summary>
        private void InitializeComponent()
        {
            lblProduct = new Label();
            btnOk = new Button();
            SuspendLayout();

            lblProduct.Location = new Point(12, 12);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(236, 40);

            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(173, 60);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";

            AcceptButton = btnOk;
            CancelButton = btnOk;
            ClientSize = new Size(260, 95);
            Controls.AddRange(new Control[] { lblProduct, btnOk });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutDlg";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
