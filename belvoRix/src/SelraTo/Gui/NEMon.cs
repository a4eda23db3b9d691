/*
 * Shows the noise eater monitor voltage in one label, refreshed from the laser's update event
 * whenever a ReadNeVolt reply arrives, with the value read from the laser's NeVolt property.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SelraTo.Laser;

namespace SelraTo.Gui
{
    /// <summary>
    /// Noise eater monitor: shows the monitor voltage that the laser's polling reads ("rnev?").
    /// Closing only hides the window, so it can be shown again.
    /// </summary>
    public class NEMon : Form
    {
        private readonly LaserCommon laser;
        private Label labelTitle;
        private Label labelNeVolt;

        public NEMon(LaserCommon laser)
        {
            InitializeComponent();
            this.laser = laser;
            laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(Laser_Updated);
        }

        private delegate void UpdateSerialData(object sender, LaserUpdatedEvent e);

        private void Laser_Updated(object sender, LaserUpdatedEvent e)
        {
            // Replies are skipped while the window is hidden, so after it is shown again the label
            // keeps its old value until the next reply.
            if (e.CommandResponse.CommandId != CommandId.ReadNeVolt || IsDisposed || !Visible)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateSerialData(Laser_Updated), new object[] { sender, e });
                return;
            }
            // The en-US culture keeps the decimal point independent of system settings; 2.5 shows
            // as "2.500 V".
            labelNeVolt.Text = laser.NeVolt.ToString("0.000", new CultureInfo("en-US")) + " V";
        }

        private void InitializeComponent()
        {
            labelTitle = new Label();
            labelNeVolt = new Label();
            SuspendLayout();
            // 
            // labelTitle
            // 
            labelTitle.AutoSize = true;
            labelTitle.Location = new Point(12, 12);
            labelTitle.Name = "labelTitle";
            labelTitle.Text = "Noise eater monitor voltage";
            // 
            // labelNeVolt
            // 
            labelNeVolt.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold);
            labelNeVolt.Location = new Point(12, 34);
            labelNeVolt.Name = "labelNeVolt";
            labelNeVolt.Size = new Size(200, 36);
            labelNeVolt.Text = "---";
            labelNeVolt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // NEMon
            // 
            ClientSize = new Size(224, 82);
            Controls.Add(labelTitle);
            Controls.Add(labelNeVolt);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "NEMon";
            Text = "NE Monitor";
            FormClosing += new FormClosingEventHandler(NEMon_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        private void NEMon_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling a user close keeps this instance and its event subscription for the next
            // show.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
