/*
 * A laser settings form built on Level2BaseForm that gathers seven child panels: operation modes,
 * measured values, commands, faults, LED status, TEC settings and autostart. The constructor
 * passes the shared session and the laser to those panels, registers four measured readouts as
 * delegates and hides the model-number labels for PSU-driven lasers. The login override runs the
 * base handler first and then shows or hides the command panel. Five panels stack top-down in a
 * flow panel; the TEC and autostart panels sit directly on the form.
 */
using System.Windows.Forms;
using belvoRix.Logic.Lasers;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;

namespace belvoRix.GUI
{
    /// <summary>
    /// Summary description for Gen4Gen5Form.
    /// </summary>
    public class Gen4Gen5Form : Level2BaseForm
    {

        /// <summary>
        /// Holds the designer-created components; Dispose releases them only when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MeasuredControl measuredControl1;

        private FaultStatusControl faultStatusControl1;
        private OperationModesControl operationModesControl1;
        private AutostartControl autostartControl1;
        private TecSettingsControl tecSettingsControl1;
        private LedStatusControl ledStatusControl1;
        private CMDControl cmdControl1;
        private FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// Does not call InitializeComponent, so every designer field, components included, stays
        /// null.
        /// </summary>
        public Gen4Gen5Form()
        {}

        public Gen4Gen5Form(Laser laser, Session session)
            : base(laser, session)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The rest needs a live laser and session, which a designer-hosted instance does not
            // have.
            if (DesignMode)
                return;

            // Each control gets the session before the laser, so its login-dependent state is in
            // place when laser data first arrives.
            tecSettingsControl1.SetupWith(_session);
            // Only three of the seven panels take the session; the rest get the laser alone.
            operationModesControl1.SetupWith(_session);
            autostartControl1.SetupWith(_session);
            tecSettingsControl1.SetupWith(laser);
            ledStatusControl1.SetupWith(laser);
            operationModesControl1.SetupWith(laser);
            measuredControl1.SetupWith(laser);
            autostartControl1.SetupWith(laser);
            faultStatusControl1.SetupWith(laser);
            cmdControl1.SetupWith(laser);


            // The row and column arguments place the values in a grid; row 2 holds the RMS voltage
            // and its percentage side by side. Values are formatted with en-US so the decimal
            // point stays a dot whatever the machine culture.
            measuredControl1.AddDelegate(0, 0, "Laser diode voltage", delegate { return laser.LaserDiodeVoltage.ToString("0.00", new CultureInfo("en-US")) + " V"; });
            // Each delegate reads the captured laser when it is invoked, not when it is
            // registered, so the readout follows the latest data; e.g. 1.2345 V shows "1.23 V".
            measuredControl1.AddDelegate(1, 0, "Photo diode voltage", delegate { return laser.PhotoDiodeVoltage.ToString("0.00", new CultureInfo("en-US")) + " V"; });
            measuredControl1.AddDelegate(2, 0, "RMS voltage", delegate { return laser.RmsVoltage.ToString("0.00", new CultureInfo("en-US")) + " V"; });
            // Three decimals here, e.g. 0.01234 reads "0.012%".
            measuredControl1.AddDelegate(2, 1, "RMS", delegate { return laser.RmsPercent.ToString("0.000", new CultureInfo("en-US")) + "%"; });

            // A PSU-driven laser has its model-number labels hidden.
            if (_laser.Driver == LaserPlatform.PSU)
            {
                this.lbModelNumber.Visible = false;
                this.lbModelNumberWrite.Visible = false;
            }
        }

        protected override void LoginState_Changed(Session session)
        {
            // Reads the _session field rather than the parameter for the visibility check.
            base.LoginState_Changed(session);
            // The command panel is shown only to a logged-in user and is hidden again on logout.
            cmdControl1.Visible = _session.IsLoggedIn;
        }

        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                // Null when the parameterless constructor was used.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Called whether or not disposing is true.
            base.Dispose(disposing);

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Gen4Gen5Form));
            this.measuredControl1 = new belvoRix.GUI.MeasuredControl();
            this.faultStatusControl1 = new belvoRix.GUI.FaultStatusControl();
            this.operationModesControl1 = new belvoRix.GUI.OperationModesControl();
            this.autostartControl1 = new belvoRix.GUI.AutostartControl();
            this.tecSettingsControl1 = new belvoRix.GUI.TecSettingsControl();
            this.ledStatusControl1 = new belvoRix.GUI.LedStatusControl();
            this.cmdControl1 = new belvoRix.GUI.CMDControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // measuredControl1
            // 
            this.measuredControl1.BackColor = System.Drawing.Color.Transparent;
            this.measuredControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.measuredControl1.Location = new System.Drawing.Point(3, 68);
            this.measuredControl1.Name = "measuredControl1";
            this.measuredControl1.Size = new System.Drawing.Size(417, 99);
            this.measuredControl1.TabIndex = 67;
            // 
            // faultStatusControl1
            // 
            this.faultStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.faultStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.faultStatusControl1.Location = new System.Drawing.Point(3, 235);
            this.faultStatusControl1.Name = "faultStatusControl1";
            this.faultStatusControl1.Size = new System.Drawing.Size(417, 63);
            this.faultStatusControl1.TabIndex = 68;
            // 
            // operationModesControl1
            // 
            this.operationModesControl1.AutoSize = true;
            this.operationModesControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.operationModesControl1.BackColor = System.Drawing.Color.Transparent;
            this.operationModesControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.operationModesControl1.Location = new System.Drawing.Point(3, 3);
            this.operationModesControl1.Name = "operationModesControl1";
            this.operationModesControl1.Size = new System.Drawing.Size(416, 59);
            this.operationModesControl1.TabIndex = 69;
            // 
            // autostartControl1
            // 
            this.autostartControl1.BackColor = System.Drawing.Color.Transparent;
            this.autostartControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.autostartControl1.Location = new System.Drawing.Point(439, 361);
            this.autostartControl1.Margin = new System.Windows.Forms.Padding(0);
            this.autostartControl1.Name = "autostartControl1";
            this.autostartControl1.Size = new System.Drawing.Size(131, 427);
            this.autostartControl1.TabIndex = 71;
            // 
            // tecSettingsControl1
            // 
            this.tecSettingsControl1.BackColor = System.Drawing.Color.Transparent;
            this.tecSettingsControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tecSettingsControl1.Location = new System.Drawing.Point(14, 142);
            this.tecSettingsControl1.Name = "tecSettingsControl1";
            this.tecSettingsControl1.Size = new System.Drawing.Size(556, 197);
            this.tecSettingsControl1.TabIndex = 72;
            // 
            // ledStatusControl1
            // 
            this.ledStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.ledStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ledStatusControl1.Location = new System.Drawing.Point(3, 304);
            this.ledStatusControl1.Name = "ledStatusControl1";
            this.ledStatusControl1.Size = new System.Drawing.Size(176, 87);
            this.ledStatusControl1.TabIndex = 73;
            // 
            // cmdControl1
            // 
            this.cmdControl1.BackColor = System.Drawing.Color.Transparent;
            this.cmdControl1.Location = new System.Drawing.Point(3, 173);
            this.cmdControl1.Name = "cmdControl1";
            this.cmdControl1.Size = new System.Drawing.Size(417, 56);
            this.cmdControl1.TabIndex = 74;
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
            this.flowLayoutPanel1.Location = new System.Drawing.Point(11, 361);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(423, 394);
            this.flowLayoutPanel1.TabIndex = 75;
            // 
            // Gen4Gen5Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(594, 830);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tecSettingsControl1);
            this.Controls.Add(this.autostartControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Gen4Gen5Form";
            this.Controls.SetChildIndex(this.lbModelNumber, 0);
            this.Controls.SetChildIndex(this.lbSerialNumber, 0);
            this.Controls.SetChildIndex(this.lbOperatingHours, 0);
            this.Controls.SetChildIndex(this.lbModelNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbSerialNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbOperatingHoursWrite, 0);
            this.Controls.SetChildIndex(this.autostartControl1, 0);
            this.Controls.SetChildIndex(this.tecSettingsControl1, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
