/*
 * Builds a laser form from panels on top of Level2BaseForm. The constructor gives each panel the
 * session, then the laser, registers two measured readouts as delegates and shows the measured and
 * command panels only while logged in. LoginState_Changed runs the base handling and then applies
 * the same visibility rule.
 */
using System.Globalization;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic.Lasers;

namespace belvoRix.GUI
{
    /// <summary>
    /// More form of the 06-81 DPL lasers (DPL_06, DPL_08, NLD_MM_785 on Gen06_81Laser): three TECs,
    /// operation modes, autostart with key switch and 5 V direct input, LED and fault status,
    /// measured values and the command-file panel. The window icon comes from Level2BaseForm.
    /// </summary>
    public class DPLForm : Level2BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        private TecSettingsControl tecSettingsControl1;
        private OperationModesControl operationModesControl1;
        private AutostartControl autostartControl1;
        private MeasuredControl measuredControl1;
        private FaultStatusControl faultStatusControl1;
        private LedStatusControl ledStatusControl1;
        private CMDControl cmdControl1;
        private FlowLayoutPanel flowLayoutPanel1;

        public DPLForm(Laser laser, Session session)
            : base(laser, session)
        {
            InitializeComponent();

            // When DesignMode is true the panels are left unwired and no readouts are added.
            if (DesignMode)
            {
                return;
            }

            // Panels get the session before the laser, so their login-dependent state is in place
            // when laser data first arrives.
            tecSettingsControl1.SetupWith(_session);
            operationModesControl1.SetupWith(_session);
            autostartControl1.SetupWith(_session);

            tecSettingsControl1.SetupWith(laser);
            ledStatusControl1.SetupWith(laser);
            operationModesControl1.SetupWith(laser);
            measuredControl1.SetupWith(laser);
            autostartControl1.SetupWith(laser);
            faultStatusControl1.SetupWith(laser);
            cmdControl1.SetupWith(laser);

            // Each delegate reads the laser property only when invoked and formats it with two
            // decimals in en-US, so 1.5 becomes "1.50 V".
            measuredControl1.AddDelegate(0, 0, "Photo diode voltage",
                delegate { return laser.PhotoDiodeVoltage.ToString("0.00", new CultureInfo("en-US")) + " V"; });
            measuredControl1.AddDelegate(1, 0, "Board temperature",
                delegate { return laser.BoardTemp.ToString("0.00", new CultureInfo("en-US")) + " °C"; });

            // Shown only while logged in, as LoginState_Changed keeps them.
            measuredControl1.Visible = _session.IsLoggedIn;
            cmdControl1.Visible = _session.IsLoggedIn;
        }

        /// <summary>
        /// The measured readout and the command panel are shown only while logged in.
        /// </summary>
        protected override void LoginState_Changed(Session session)
        {
            // Base handling runs first, then the visibility of the two login-only panels is set.
            base.LoginState_Changed(session);
            measuredControl1.Visible = _session.IsLoggedIn;
            cmdControl1.Visible = _session.IsLoggedIn;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Each SetChildIndex(x, 0) moves x to the front, so the later calls win: the base form's
        /// labels end up above the panels, with lbOperatingHoursWrite frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.tecSettingsControl1 = new belvoRix.GUI.TecSettingsControl();
            this.operationModesControl1 = new belvoRix.GUI.OperationModesControl();
            this.autostartControl1 = new belvoRix.GUI.AutostartControl();
            this.measuredControl1 = new belvoRix.GUI.MeasuredControl();
            this.faultStatusControl1 = new belvoRix.GUI.FaultStatusControl();
            this.ledStatusControl1 = new belvoRix.GUI.LedStatusControl();
            this.cmdControl1 = new belvoRix.GUI.CMDControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tecSettingsControl1
            // 
            this.tecSettingsControl1.AutoSize = true;
            this.tecSettingsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tecSettingsControl1.BackColor = System.Drawing.Color.Transparent;
            this.tecSettingsControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tecSettingsControl1.Location = new System.Drawing.Point(11, 129);
            this.tecSettingsControl1.Name = "tecSettingsControl1";
            this.tecSettingsControl1.Size = new System.Drawing.Size(560, 161);
            this.tecSettingsControl1.TabIndex = 65;
            // 
            // operationModesControl1
            // 
            this.operationModesControl1.AutoSize = true;
            this.operationModesControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.operationModesControl1.BackColor = System.Drawing.Color.Transparent;
            this.operationModesControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.operationModesControl1.Location = new System.Drawing.Point(3, 3);
            this.operationModesControl1.Name = "operationModesControl1";
            this.operationModesControl1.Size = new System.Drawing.Size(413, 59);
            this.operationModesControl1.TabIndex = 66;
            // 
            // autostartControl1
            // 
            this.autostartControl1.AutoSize = true;
            this.autostartControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.autostartControl1.BackColor = System.Drawing.Color.Transparent;
            this.autostartControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.autostartControl1.Location = new System.Drawing.Point(441, 306);
            this.autostartControl1.Margin = new System.Windows.Forms.Padding(0);
            this.autostartControl1.Name = "autostartControl1";
            this.autostartControl1.Size = new System.Drawing.Size(130, 432);
            this.autostartControl1.TabIndex = 67;
            // 
            // measuredControl1
            // 
            this.measuredControl1.AutoSize = true;
            this.measuredControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.measuredControl1.BackColor = System.Drawing.Color.Transparent;
            this.measuredControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.measuredControl1.Location = new System.Drawing.Point(3, 68);
            this.measuredControl1.Name = "measuredControl1";
            this.measuredControl1.Size = new System.Drawing.Size(417, 101);
            this.measuredControl1.TabIndex = 68;
            // 
            // faultStatusControl1
            // 
            this.faultStatusControl1.AutoSize = true;
            this.faultStatusControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.faultStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.faultStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.faultStatusControl1.Location = new System.Drawing.Point(3, 237);
            this.faultStatusControl1.Name = "faultStatusControl1";
            this.faultStatusControl1.Size = new System.Drawing.Size(417, 65);
            this.faultStatusControl1.TabIndex = 69;
            // 
            // ledStatusControl1
            // 
            this.ledStatusControl1.AutoSize = true;
            this.ledStatusControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ledStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.ledStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ledStatusControl1.Location = new System.Drawing.Point(3, 308);
            this.ledStatusControl1.Name = "ledStatusControl1";
            this.ledStatusControl1.Size = new System.Drawing.Size(176, 87);
            this.ledStatusControl1.TabIndex = 70;
            // 
            // cmdControl1
            // 
            this.cmdControl1.AutoSize = true;
            this.cmdControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmdControl1.BackColor = System.Drawing.Color.Transparent;
            this.cmdControl1.Location = new System.Drawing.Point(3, 175);
            this.cmdControl1.Name = "cmdControl1";
            this.cmdControl1.Size = new System.Drawing.Size(417, 56);
            this.cmdControl1.TabIndex = 71;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.operationModesControl1);
            this.flowLayoutPanel1.Controls.Add(this.measuredControl1);
            this.flowLayoutPanel1.Controls.Add(this.cmdControl1);
            this.flowLayoutPanel1.Controls.Add(this.faultStatusControl1);
            this.flowLayoutPanel1.Controls.Add(this.ledStatusControl1);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(11, 306);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(423, 398);
            this.flowLayoutPanel1.TabIndex = 72;
            // 
            // DPLForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(606, 817);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.autostartControl1);
            this.Controls.Add(this.tecSettingsControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "DPLForm";
            this.Controls.SetChildIndex(this.tecSettingsControl1, 0);
            this.Controls.SetChildIndex(this.autostartControl1, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.lbModelNumber, 0);
            this.Controls.SetChildIndex(this.lbSerialNumber, 0);
            this.Controls.SetChildIndex(this.lbOperatingHours, 0);
            this.Controls.SetChildIndex(this.lbModelNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbSerialNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbOperatingHoursWrite, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
