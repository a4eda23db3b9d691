/*
 * Shows a device that matched no single laser type and connects it as a type the user picks. The
 * constructor fills the drop-down from the device's recommended types. The click handler then
 * hands the unknown device and the chosen type to the laser list, on a thread of its own.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using belvoRix.GUIUtils;
using belvoRix.Logic;

namespace belvoRix.GUI
{
    /// <summary>
    /// Panel of a device that answered on its port but matched no single laser type (ambiguous,
    /// or disconnected by the user). It lists the recommended types and connects the device as the
    /// chosen one; the laser list then replaces this panel by the laser's.
    /// </summary>
    public class Level1UnknownLaserControl : CustomUserControl
    {
        private readonly UnknownLaser _unknown;
        private readonly LaserList _laserList;

        private Label lbTitle;
        private Label lbSerialNumber;
        private Label lbConnectAs;
        private ComboBox cmbLaserType;
        private CButtonLib.CButton btnConnect;

        public Level1UnknownLaserControl(UnknownLaser unknown, LaserList laserList)
        {
            InitializeComponent();
            _unknown = unknown;
            _laserList = laserList;

            lbTitle.Text = "Unknown laser on " + unknown.PortName;
            lbSerialNumber.Text = "S/N: " + unknown.SerialNumber;
            // Distinct lists a type recommended twice only once. The last type is preselected only
            // when it is one of the recommended types.
            foreach (LaserType type in unknown.recommendedTypes.Distinct())
            {
                cmbLaserType.Items.Add(type);
                if (unknown.LastType != null && unknown.LastType.Equals(type))
                    cmbLaserType.SelectedIndex = cmbLaserType.Items.Count - 1;
            }
            // With no matching last type, the first entry is picked. With no entries, nothing is
            // selected and Connect stays disabled.
            if (cmbLaserType.SelectedIndex < 0 && cmbLaserType.Items.Count > 0)
                cmbLaserType.SelectedIndex = 0;
            btnConnect.Enabled = cmbLaserType.Items.Count > 0;
        }

        /// <summary>
        /// Connecting waits for the laser's first answers, so it runs off the UI thread. The list
        /// reports the result through its events: this panel is replaced by the laser's, or by a
        /// new unknown panel when the laser could not be connected.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            LaserType type = cmbLaserType.SelectedItem as LaserType;
            if (type == null)
                return;

            // A disabled button raises no Click, so a second connect for this device cannot start
            // while one runs.
            btnConnect.Enabled = false;
            lbConnectAs.Text = "Connecting...";
            // A background thread does not keep the process alive on exit.
            new Thread(() => _laserList.connectUnknownAs(_unknown, type)) { IsBackground = true }.Start();
        }

        private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbSerialNumber = new System.Windows.Forms.Label();
            this.lbConnectAs = new System.Windows.Forms.Label();
            this.cmbLaserType = new System.Windows.Forms.ComboBox();
            this.btnConnect = new CButtonLib.CButton();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(18, 6);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Text = "Unknown laser";
            // 
            // lbSerialNumber
            // 
            this.lbSerialNumber.AutoSize = true;
            this.lbSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lbSerialNumber.Location = new System.Drawing.Point(20, 32);
            this.lbSerialNumber.Name = "lbSerialNumber";
            this.lbSerialNumber.Text = "S/N:";
            // 
            // lbConnectAs
            // 
            this.lbConnectAs.AutoSize = true;
            this.lbConnectAs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lbConnectAs.Location = new System.Drawing.Point(300, 12);
            this.lbConnectAs.Name = "lbConnectAs";
            this.lbConnectAs.Text = "Connect as:";
            // 
            // cmbLaserType
            // 
            this.cmbLaserType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLaserType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.cmbLaserType.Location = new System.Drawing.Point(300, 27);
            this.cmbLaserType.Name = "cmbLaserType";
            this.cmbLaserType.Size = new System.Drawing.Size(160, 21);
            // 
            // btnConnect
            // 
            this.btnConnect.BorderColor = System.Drawing.Color.Black;
            this.btnConnect.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.btnConnect.Corners.All = ((short)(10));
            this.btnConnect.FillType = CButtonLib.CButton.eFillType.Solid;
            this.btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnect.ForeColor = System.Drawing.Color.Black;
            this.btnConnect.Location = new System.Drawing.Point(475, 24);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 25);
            this.btnConnect.Text = "Connect";
            this.btnConnect.TextShadowShow = false;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // Level1UnknownLaserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbSerialNumber);
            this.Controls.Add(this.lbConnectAs);
            this.Controls.Add(this.cmbLaserType);
            this.Controls.Add(this.btnConnect);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "Level1UnknownLaserControl";
            this.Size = new System.Drawing.Size(623, 56);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
