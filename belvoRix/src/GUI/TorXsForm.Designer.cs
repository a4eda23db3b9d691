using System.Windows.Forms;
using belvoRix.Logic.Lasers;
using belvoRix.Infrastructure;
using belvoRix.Logic;
namespace belvoRix.GUI
{
    partial class TorXsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorXsForm));
            this.operationModesControl1 = new belvoRix.GUI.OperationModesTorXsControl();
            this.faultStatusControl1 = new belvoRix.GUI.FaultStatusControl();
            this.tecSettingsControl1 = new belvoRix.GUI.TecSettingsControl();
            this.ledStatusControl1 = new belvoRix.GUI.LedStatusControlTorXs();
            this.autostartControl1 = new belvoRix.GUI.AutostartControlTorXs();
            this.cmdControl1 = new belvoRix.GUI.CMDControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // operationModesControl1
            // 
            this.operationModesControl1.AutoSize = true;
            this.operationModesControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.operationModesControl1.BackColor = System.Drawing.Color.Transparent;
            this.operationModesControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.operationModesControl1.Location = new System.Drawing.Point(3, 3);
            this.operationModesControl1.Name = "operationModesControl1";
            this.operationModesControl1.Size = new System.Drawing.Size(416, 59);
            this.operationModesControl1.TabIndex = 67;
            // 
            // faultStatusControl1
            // 
            this.faultStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.faultStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.faultStatusControl1.Location = new System.Drawing.Point(3, 130);
            this.faultStatusControl1.Name = "faultStatusControl1";
            this.faultStatusControl1.Size = new System.Drawing.Size(416, 57);
            this.faultStatusControl1.TabIndex = 69;
            // 
            // tecSettingsControl1
            // 
            this.tecSettingsControl1.BackColor = System.Drawing.Color.Transparent;
            this.tecSettingsControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tecSettingsControl1.Location = new System.Drawing.Point(14, 142);
            this.tecSettingsControl1.Name = "tecSettingsControl1";
            this.tecSettingsControl1.Size = new System.Drawing.Size(556, 140);
            this.tecSettingsControl1.TabIndex = 70;
            // 
            // ledStatusControl1
            // 
            this.ledStatusControl1.AutoSize = true;
            this.ledStatusControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ledStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.ledStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledStatusControl1.Location = new System.Drawing.Point(3, 193);
            this.ledStatusControl1.Name = "ledStatusControl1";
            this.ledStatusControl1.Size = new System.Drawing.Size(176, 87);
            this.ledStatusControl1.TabIndex = 71;
            // 
            // autostartControl1
            // 
            this.autostartControl1.BackColor = System.Drawing.Color.Transparent;
            this.autostartControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.autostartControl1.Location = new System.Drawing.Point(439, 286);
            this.autostartControl1.Name = "autostartControl1";
            this.autostartControl1.Size = new System.Drawing.Size(131, 385);
            this.autostartControl1.TabIndex = 72;
            // 
            // cmdControl1
            // 
            this.cmdControl1.BackColor = System.Drawing.Color.Transparent;
            this.cmdControl1.Location = new System.Drawing.Point(3, 68);
            this.cmdControl1.Name = "cmdControl1";
            this.cmdControl1.Size = new System.Drawing.Size(416, 56);
            this.cmdControl1.TabIndex = 73;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.operationModesControl1);
            this.flowLayoutPanel1.Controls.Add(this.cmdControl1);
            this.flowLayoutPanel1.Controls.Add(this.faultStatusControl1);
            this.flowLayoutPanel1.Controls.Add(this.ledStatusControl1);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 286);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(422, 283);
            this.flowLayoutPanel1.TabIndex = 74;
            // 
            // TorXsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(598, 808);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.autostartControl1);
            this.Controls.Add(this.tecSettingsControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(614, 826);
            this.Name = "TorXsForm";
            this.Controls.SetChildIndex(this.lbModelNumber, 0);
            this.Controls.SetChildIndex(this.lbSerialNumber, 0);
            this.Controls.SetChildIndex(this.lbOperatingHours, 0);
            this.Controls.SetChildIndex(this.lbModelNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbSerialNumberWrite, 0);
            this.Controls.SetChildIndex(this.lbOperatingHoursWrite, 0);
            this.Controls.SetChildIndex(this.tecSettingsControl1, 0);
            this.Controls.SetChildIndex(this.autostartControl1, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private OperationModesTorXsControl operationModesControl1;
        private FaultStatusControl faultStatusControl1;
        private TecSettingsControl tecSettingsControl1;
        private LedStatusControlTorXs ledStatusControl1;
        private AutostartControlTorXs autostartControl1;
        private CMDControl cmdControl1;
        private FlowLayoutPanel flowLayoutPanel1;
    }
}
