/*
 * Shows the start-up update setting and runs an update check on demand. The checkbox writes each
 * change straight to the settings file passed in. A check downloads the page whose address
 * CheckForUpdates builds from those settings and lets CheckForUpdatesParsing classify it. The form
 * then shows a newer version with its link, an up-to-date note, or the reason the check failed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using belvoRix.Logic;

namespace belvoRix
{
    /// <summary>
    /// Holds the "check for updates at start" setting and checks the download page on request:
    /// it shows a newer version with its link, up to date, or the error.
    /// </summary>
    public class CheckForUpdatesForm : Form
    {
        private UpdateSettingsFile _settings;
        private CheckBox cbAutomatic;
        private Button btnCheck;
        private Label lblStatus;
        private LinkLabel lnkDownload;
        private Button btnClose;

        public CheckForUpdatesForm(UpdateSettingsFile settings)
        {
            InitializeComponent();
            _settings = settings;
            cbAutomatic.Checked = settings.AutomaticUpdateEnabled;
            // Subscribed after Checked is first set, so loading the stored value does not write it
            // back to the settings file.
            cbAutomatic.CheckedChanged += (s, e) => _settings.StoreSetting(cbAutomatic.Checked);
        }

        private async void btnCheck_Click(object sender, EventArgs e)
        {
            // The button stays disabled until the check ends, so a second click cannot start an
            // overlapping download.
            btnCheck.Enabled = false;
            lnkDownload.Visible = false;
            lblStatus.Text = "Checking...";
            CheckForUpdatesParsing parsing = new CheckForUpdatesParsing();
            WebUpdateStatus status = WebUpdateStatus.WEB_UNDEFINED;
            // Kept when no exception occurs but the parse gives neither status, for example for a
            // page without a version and link.
            string error = "the page holds no version with a download link.";
            try
            {
                using (WebClient client = new WebClient())
                {
                    // With Proxy set to null the request goes out directly, without a proxy.
                    client.Proxy = null;
                    status = parsing.CheckData(await client.DownloadStringTaskAsync(CheckForUpdates.PageAddress(_settings)));
                }
            }
            catch (Exception ex)
            {
                // The full exception goes to the log, and only its message reaches the status
                // label.
                CustomPrints.OutputLogging(ex.ToString());
                error = ex.Message;
            }

            if (status == WebUpdateStatus.WEB_OK_NEWAVAILIBLE)
            {
                lblStatus.Text = "New version available (" + parsing.WebVersion + "):";
                lnkDownload.Text = parsing.WebDownloadLink;
                lnkDownload.Visible = true;
            }
            else if (status == WebUpdateStatus.WEB_OK_UPTODATE)
            {
                lblStatus.Text = Application.ProductName + " " + Application.ProductVersion + " is up to date.";
            }
            else
            {
                lblStatus.Text = "The check failed: " + error;
            }
            btnCheck.Enabled = true;
        }

        /// <summary>
        /// Opens the link as CheckForUpdates does: absolute http or https links only.
        /// </summary>
        private void lnkDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Uri link;
            if (Uri.TryCreate(lnkDownload.Text, UriKind.Absolute, out link)
                && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(link.AbsoluteUri);
            }
        }

        private void InitializeComponent()
        {
            cbAutomatic = new CheckBox();
            btnCheck = new Button();
            lblStatus = new Label();
            lnkDownload = new LinkLabel();
            btnClose = new Button();
            SuspendLayout();

            cbAutomatic.AutoSize = true;
            cbAutomatic.Location = new Point(12, 12);
            cbAutomatic.Name = "cbAutomatic";
            cbAutomatic.Text = "Check for updates at start";

            btnCheck.Location = new Point(12, 40);
            btnCheck.Name = "btnCheck";
            btnCheck.Size = new Size(100, 23);
            btnCheck.Text = "Check now";
            btnCheck.Click += new EventHandler(btnCheck_Click);

            lblStatus.Location = new Point(12, 72);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(356, 36);

            lnkDownload.AutoSize = true;
            lnkDownload.Location = new Point(12, 110);
            lnkDownload.Name = "lnkDownload";
            lnkDownload.Visible = false;
            lnkDownload.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkDownload_LinkClicked);

            btnClose.DialogResult = DialogResult.OK;
            btnClose.Location = new Point(293, 135);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.Text = "Close";

            AcceptButton = btnClose;
            CancelButton = btnClose;
            ClientSize = new Size(380, 170);
            Controls.AddRange(new Control[] { cbAutomatic, btnCheck, lblStatus, lnkDownload, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CheckForUpdatesForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Check for updates";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
