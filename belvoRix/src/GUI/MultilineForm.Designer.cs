using System.ComponentModel;
using System.Windows.Forms;

namespace belvoRix.GUI
{
    partial class MultilineForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private TecSettingsControl tecSettingsControl1;
        public System.Windows.Forms.TabControl laserTab;
        private LedStatusControlMultiline ledStatusControlMultiline1;
        private AutostartControlMultiline autostartControlMultiline1;
        private FaultStatusControl faultStatusControl1;
        private CMDControl cmdControl1;
        private MeasuredControl measuredControl1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (MultilineForm));
            this.tecSettingsControl1 = new belvoRix.GUI.TecSettingsControl();
            this.laserTab = new System.Windows.Forms.TabControl();
            this.ledStatusControlMultiline1 = new belvoRix.GUI.LedStatusControlMultiline();
            this.autostartControlMultiline1 = new belvoRix.GUI.AutostartControlMultiline();
            this.faultStatusControl1 = new belvoRix.GUI.FaultStatusControl();
            this.cmdControl1 = new belvoRix.GUI.CMDControl();
            this.measuredControl1 = new belvoRix.GUI.MeasuredControl();
            this.SuspendLayout();
            // 
            // lbModelNumber
            // 
            this.lbModelNumber.Location = new System.Drawing.Point(88, 90);
            // 
            // lbSerialNumberWrite
            // 
            this.lbSerialNumberWrite.Location = new System.Drawing.Point(386, 90);
            // 
            // lbOperatingHours
            // 
            this.lbOperatingHours.Location = new System.Drawing.Point(469, 90);
            // 
            // lbOperatingHoursWrite
            // 
            this.lbOperatingHoursWrite.Location = new System.Drawing.Point(526, 90);
            // 
            // lbSerialNumber
            // 
            this.lbSerialNumber.Location = new System.Drawing.Point(350, 90);
            // 
            // lbModelNumberWrite
            // 
            this.lbModelNumberWrite.Location = new System.Drawing.Point(120, 90);
            // 
            // tecSettingsControl1
            // 
            this.tecSettingsControl1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                      | System.Windows.Forms.AnchorStyles.Right)));
            this.tecSettingsControl1.AutoSize = true;
            this.tecSettingsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tecSettingsControl1.BackColor = System.Drawing.Color.Transparent;
            this.tecSettingsControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tecSettingsControl1.Location = new System.Drawing.Point(11, 129);
            this.tecSettingsControl1.Name = "tecSettingsControl1";
            this.tecSettingsControl1.Size = new System.Drawing.Size(453, 159);
            this.tecSettingsControl1.TabIndex = 65;
            // 
            // laserTab
            // 
            this.laserTab.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                             | System.Windows.Forms.AnchorStyles.Left)
                                                                            | System.Windows.Forms.AnchorStyles.Right)));
            this.laserTab.Location = new System.Drawing.Point(11, 294);
            this.laserTab.Name = "laserTab";
            this.laserTab.SelectedIndex = 0;
            this.laserTab.Size = new System.Drawing.Size(454, 354);
            this.laserTab.TabIndex = 72;
            this.laserTab.SelectedIndexChanged += new System.EventHandler(this.laserTab_SelectedIndexChanged);
            // 
            // ledStatusControlMultiline1
            // 
            this.ledStatusControlMultiline1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ledStatusControlMultiline1.BackColor = System.Drawing.Color.Transparent;
            this.ledStatusControlMultiline1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ledStatusControlMultiline1.Location = new System.Drawing.Point(17, 654);
            this.ledStatusControlMultiline1.Name = "ledStatusControlMultiline1";
            this.ledStatusControlMultiline1.Size = new System.Drawing.Size(96, 87);
            this.ledStatusControlMultiline1.TabIndex = 73;
            // 
            // autostartControlMultiline1
            // 
            this.autostartControlMultiline1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.autostartControlMultiline1.BackColor = System.Drawing.Color.Transparent;
            this.autostartControlMultiline1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.autostartControlMultiline1.Location = new System.Drawing.Point(474, 129);
            this.autostartControlMultiline1.Margin = new System.Windows.Forms.Padding(0);
            this.autostartControlMultiline1.Name = "autostartControlMultiline1";
            this.autostartControlMultiline1.Size = new System.Drawing.Size(125, 395);
            this.autostartControlMultiline1.TabIndex = 74;
            // 
            // faultStatusControl1
            // 
            this.faultStatusControl1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.faultStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.faultStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.faultStatusControl1.Location = new System.Drawing.Point(119, 656);
            this.faultStatusControl1.Name = "faultStatusControl1";
            this.faultStatusControl1.Size = new System.Drawing.Size(335, 85);
            this.faultStatusControl1.TabIndex = 75;
            // 
            // cmdControl1
            // 
            this.cmdControl1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdControl1.BackColor = System.Drawing.Color.Transparent;
            this.cmdControl1.Location = new System.Drawing.Point(15, 742);
            this.cmdControl1.Name = "cmdControl1";
            this.cmdControl1.Size = new System.Drawing.Size(450, 56);
            this.cmdControl1.TabIndex = 76;
            // 
            // measuredControl1
            // 
            this.measuredControl1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.measuredControl1.BackColor = System.Drawing.Color.Transparent;
            this.measuredControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.measuredControl1.Location = new System.Drawing.Point(471, 654);
            this.measuredControl1.Name = "measuredControl1";
            this.measuredControl1.Size = new System.Drawing.Size(132, 144);
            this.measuredControl1.TabIndex = 77;
            // 
            // MultilineForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(608, 825);
            this.Controls.Add(this.measuredControl1);
            this.Controls.Add(this.cmdControl1);
            this.Controls.Add(this.faultStatusControl1);
            this.Controls.Add(this.autostartControlMultiline1);
            this.Controls.Add(this.ledStatusControlMultiline1);
            this.Controls.Add(this.laserTab);
            this.Controls.Add(this.tecSettingsControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.Name = "MultilineForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MultilineForm_FormClosed);
            this.Load += new System.EventHandler(this.MultilineForm_Load);
            this.Resize += new System.EventHandler(this.MultilineForm_Resize);
            this.Controls.SetChildIndex(this.lbModelNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbModelNumber, 0);
            this.Controls.SetChildIndex(this.lbSerialNumber, 0);
            this.Controls.SetChildIndex(this.lbOperatingHours, 0);
            this.Controls.SetChildIndex(this.lbSerialNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbOperatingHoursWrite, 0);
            this.Controls.SetChildIndex(this.tecSettingsControl1, 0);
            this.Controls.SetChildIndex(this.laserTab, 0);
            this.Controls.SetChildIndex(this.ledStatusControlMultiline1, 0);
            this.Controls.SetChildIndex(this.autostartControlMultiline1, 0);
            this.Controls.SetChildIndex(this.faultStatusControl1, 0);
            this.Controls.SetChildIndex(this.cmdControl1, 0);
            this.Controls.SetChildIndex(this.measuredControl1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
