namespace belvoRix
{
    partial class PortSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortSettingsForm));
            CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker3 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker4 = new CButtonLib.DesignerRectTracker();
            this.buttonClose = new CButtonLib.CButton();
            this.cbCOMPort = new CustomComboBox();
            this.cbBaudRate = new CustomComboBox();
            this.cbConnectAsDriver = new CustomComboBox();
            this.cbConnectAsHead = new CustomComboBox();
            this.btnConnect = new CButtonLib.CButton();
            this.lbAddLaser = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BorderColor = System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = (System.Drawing.RectangleF)resources.GetObject("designerRectTracker1.TrackerRectangle");
            this.buttonClose.CenterPtTracker = designerRectTracker1;
            this.buttonClose.ColorFillSolid = System.Drawing.Color.DodgerBlue;
            this.buttonClose.Corners.All = 10;
            this.buttonClose.Corners.LowerLeft = 10;
            this.buttonClose.Corners.LowerRight = 10;
            this.buttonClose.Corners.UpperLeft = 10;
            this.buttonClose.Corners.UpperRight = 10;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FillType = CButtonLib.CButton.eFillType.Solid;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = (System.Drawing.RectangleF)resources.GetObject("designerRectTracker2.TrackerRectangle");
            this.buttonClose.FocusPtTracker = designerRectTracker2;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.ImageIndex = 0;
            this.buttonClose.Location = new System.Drawing.Point(198, 142);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 15;
            this.buttonClose.Text = "Close";
            this.buttonClose.TextShadowShow = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // cbCOMPort
            // 
            this.cbCOMPort.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cbCOMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMPort.FormattingEnabled = true;
            this.cbCOMPort.Implemented = true;
            this.cbCOMPort.Location = new System.Drawing.Point(31, 34);
            this.cbCOMPort.Name = "cbCOMPort";
            this.cbCOMPort.Size = new System.Drawing.Size(121, 21);
            this.cbCOMPort.TabIndex = 17;
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Implemented = true;
            this.cbBaudRate.Location = new System.Drawing.Point(31, 61);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(121, 21);
            this.cbBaudRate.TabIndex = 18;
            // 
            // cbConnectAsDriver
            // 
            this.cbConnectAsDriver.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cbConnectAsDriver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConnectAsDriver.FormattingEnabled = true;
            this.cbConnectAsDriver.Implemented = true;
            this.cbConnectAsDriver.Location = new System.Drawing.Point(31, 88);
            this.cbConnectAsDriver.Name = "cbConnectAsDriver";
            this.cbConnectAsDriver.Size = new System.Drawing.Size(121, 21);
            this.cbConnectAsDriver.TabIndex = 19;
            // 
            // cbConnectAsHead
            // 
            this.cbConnectAsHead.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cbConnectAsHead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConnectAsHead.FormattingEnabled = true;
            this.cbConnectAsHead.Implemented = true;
            this.cbConnectAsHead.Location = new System.Drawing.Point(31, 115);
            this.cbConnectAsHead.Name = "cbConnectAsHead";
            this.cbConnectAsHead.Size = new System.Drawing.Size(121, 21);
            this.cbConnectAsHead.TabIndex = 20;
            // 
            // btnConnect
            // 
            this.btnConnect.BackColor = System.Drawing.Color.Transparent;
            this.btnConnect.BorderColor = System.Drawing.Color.Black;
            designerRectTracker3.IsActive = false;
            designerRectTracker3.TrackerRectangle = (System.Drawing.RectangleF)resources.GetObject("designerRectTracker3.TrackerRectangle");
            this.btnConnect.CenterPtTracker = designerRectTracker3;
            this.btnConnect.ColorFillSolid = System.Drawing.Color.DodgerBlue;
            this.btnConnect.Corners.All = 10;
            this.btnConnect.Corners.LowerLeft = 10;
            this.btnConnect.Corners.LowerRight = 10;
            this.btnConnect.Corners.UpperLeft = 10;
            this.btnConnect.Corners.UpperRight = 10;
            this.btnConnect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConnect.FillType = CButtonLib.CButton.eFillType.Solid;
            designerRectTracker4.IsActive = false;
            designerRectTracker4.TrackerRectangle = (System.Drawing.RectangleF)resources.GetObject("designerRectTracker4.TrackerRectangle");
            this.btnConnect.FocusPtTracker = designerRectTracker4;
            this.btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnConnect.ForeColor = System.Drawing.Color.Black;
            this.btnConnect.ImageIndex = 0;
            this.btnConnect.Location = new System.Drawing.Point(31, 142);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 21;
            this.btnConnect.Text = "Connect";
            this.btnConnect.TextShadowShow = false;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lbAddLaser
            // 
            this.lbAddLaser.BackColor = System.Drawing.Color.Transparent;
            this.lbAddLaser.Location = new System.Drawing.Point(28, 13);
            this.lbAddLaser.Name = "lbAddLaser";
            this.lbAddLaser.Size = new System.Drawing.Size(197, 18);
            this.lbAddLaser.TabIndex = 22;
            this.lbAddLaser.Text = "Select Port, Baud Rate and Laser Type";
            // 
            // PortSettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(308, 187);
            this.Controls.Add(this.lbAddLaser);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.cbConnectAsHead);
            this.Controls.Add(this.cbConnectAsDriver);
            this.Controls.Add(this.cbBaudRate);
            this.Controls.Add(this.cbCOMPort);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.Name = "PortSettingsForm";
            this.Text = "Port Settings";
            this.Load += new System.EventHandler(this.PortSettingsForm_Load);
            this.ResumeLayout(false);
        }

        private CButtonLib.CButton buttonClose;
        private CustomComboBox cbCOMPort;
        private CustomComboBox cbBaudRate;
        private CustomComboBox cbConnectAsDriver;
        private CustomComboBox cbConnectAsHead;
        private CButtonLib.CButton btnConnect;
        private System.Windows.Forms.Label lbAddLaser;
    }
}
