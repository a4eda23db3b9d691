using System.Windows.Forms;
using belvoRix.Logic.Lasers;
using belvoRix.Infrastructure;
using belvoRix.Logic;
namespace belvoRix.GUI
{
    partial class ZoukIIIForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoukIIIForm));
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
            this.tecSettingsControl1.BackColor = System.Drawing.Color.Transparent;
            this.tecSettingsControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tecSettingsControl1.Location = new System.Drawing.Point(14, 142);
            this.tecSettingsControl1.Name = "tecSettingsControl1";
            this.tecSettingsControl1.Size = new System.Drawing.Size(556, 201);
            this.tecSettingsControl1.TabIndex = 65;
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
            this.operationModesControl1.TabIndex = 66;
            // 
            // autostartControl1
            // 
            this.autostartControl1.BackColor = System.Drawing.Color.Transparent;
            this.autostartControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.autostartControl1.Location = new System.Drawing.Point(439, 361);
            this.autostartControl1.Margin = new System.Windows.Forms.Padding(0);
            this.autostartControl1.Name = "autostartControl1";
            this.autostartControl1.Size = new System.Drawing.Size(131, 449);
            this.autostartControl1.TabIndex = 67;
            // 
            // measuredControl1
            // 
            this.measuredControl1.BackColor = System.Drawing.Color.Transparent;
            this.measuredControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.measuredControl1.Location = new System.Drawing.Point(3, 68);
            this.measuredControl1.Name = "measuredControl1";
            this.measuredControl1.Size = new System.Drawing.Size(416, 111);
            this.measuredControl1.TabIndex = 68;
            // 
            // faultStatusControl1
            // 
            this.faultStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.faultStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.faultStatusControl1.Location = new System.Drawing.Point(3, 247);
            this.faultStatusControl1.Name = "faultStatusControl1";
            this.faultStatusControl1.Size = new System.Drawing.Size(416, 65);
            this.faultStatusControl1.TabIndex = 69;
            // 
            // ledStatusControl1
            // 
            this.ledStatusControl1.BackColor = System.Drawing.Color.Transparent;
            this.ledStatusControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledStatusControl1.Location = new System.Drawing.Point(3, 318);
            this.ledStatusControl1.Name = "ledStatusControl1";
            this.ledStatusControl1.Size = new System.Drawing.Size(176, 87);
            this.ledStatusControl1.TabIndex = 70;
            // 
            // cmdControl1
            // 
            this.cmdControl1.BackColor = System.Drawing.Color.Transparent;
            this.cmdControl1.Location = new System.Drawing.Point(3, 185);
            this.cmdControl1.Name = "cmdControl1";
            this.cmdControl1.Size = new System.Drawing.Size(416, 56);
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
            this.flowLayoutPanel1.Location = new System.Drawing.Point(11, 361);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(422, 408);
            this.flowLayoutPanel1.TabIndex = 72;
            // 
            // ZoukIIIForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(592, 864);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.autostartControl1);
            this.Controls.Add(this.tecSettingsControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ZoukIIIForm";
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
        private TecSettingsControl tecSettingsControl1;
        private OperationModesControl operationModesControl1;
        private AutostartControl autostartControl1;
        private MeasuredControl measuredControl1;
        private FaultStatusControl faultStatusControl1;
        private LedStatusControl ledStatusControl1;
        private CMDControl cmdControl1;
        private FlowLayoutPanel flowLayoutPanel1;
    }
}
