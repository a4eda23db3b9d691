using System.Drawing;
using System.Windows.Forms;

namespace belvoRix.GUI
{
    public partial class LEGACY_TecSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        private Label lblTecSettings;
        private Grouper grpBoxTec;
        private FlowLayoutPanel flowPnlTecList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTecSettings = new Label();
            this.grpBoxTec = new Grouper();
            this.flowPnlTecList = new FlowLayoutPanel();
            this.grpBoxTec.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTecSettings
            // 
            this.lblTecSettings.AutoSize = true;
            this.lblTecSettings.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblTecSettings.Location = new Point(0, 0);
            this.lblTecSettings.Name = "lblTecSettings";
            this.lblTecSettings.Size = new Size(71, 13);
            this.lblTecSettings.TabIndex = 5;
            this.lblTecSettings.Text = "TEC Settings";
            // 
            // grpBoxTec
            // 
            this.grpBoxTec.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.grpBoxTec.AutoSize = true;
            this.grpBoxTec.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.grpBoxTec.BackgroundColor = SystemColors.Control;
            this.grpBoxTec.BackgroundGradientColor = Color.White;
            this.grpBoxTec.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpBoxTec.BorderColor = Color.FromArgb(177, 177, 177);
            this.grpBoxTec.BorderThickness = 1F;
            this.grpBoxTec.Controls.Add(this.flowPnlTecList);
            this.grpBoxTec.CustomGroupBoxColor = Color.White;
            this.grpBoxTec.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.grpBoxTec.GroupImage = null;
            this.grpBoxTec.GroupTitle = "";
            this.grpBoxTec.Location = new Point(0, 8);
            this.grpBoxTec.Margin = new Padding(0);
            this.grpBoxTec.MinimumSize = new Size(567, 0);
            this.grpBoxTec.Name = "grpBoxTec";
            this.grpBoxTec.Padding = new Padding(20);
            this.grpBoxTec.PaintGroupBox = false;
            this.grpBoxTec.RoundCorners = 5;
            this.grpBoxTec.ShadowColor = Color.DarkGray;
            this.grpBoxTec.ShadowControl = false;
            this.grpBoxTec.ShadowThickness = 3;
            this.grpBoxTec.Size = new Size(567, 40);
            this.grpBoxTec.TabIndex = 6;
            this.grpBoxTec.SizeChanged += new System.EventHandler(this.grpBoxTec_SizeChanged);
            // 
            // flowPnlTecList
            // 
            this.flowPnlTecList.AutoSize = true;
            this.flowPnlTecList.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowPnlTecList.FlowDirection = FlowDirection.TopDown;
            this.flowPnlTecList.Location = new Point(-6, 13);
            this.flowPnlTecList.Margin = new Padding(3, 0, 3, 0);
            this.flowPnlTecList.Name = "flowPnlTecList";
            this.flowPnlTecList.Size = new Size(0, 0);
            this.flowPnlTecList.TabIndex = 0;
            this.flowPnlTecList.WrapContents = false;
            // 
            // LEGACY_TecSettingsControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblTecSettings);
            this.Controls.Add(this.grpBoxTec);
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.MinimumSize = new Size(426, 0);
            this.Name = "LEGACY_TecSettingsControl";
            this.Size = new Size(567, 48);
            this.grpBoxTec.ResumeLayout(false);
            this.grpBoxTec.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
