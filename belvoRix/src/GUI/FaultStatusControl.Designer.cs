namespace belvoRix.GUI
{
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class FaultStatusControl : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaultStatusControl));
			CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
			CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
			this.lblFaultStatus = new System.Windows.Forms.Label();
			this.grpBoxFaultStatus = new Grouper();
			this.tbFaultStatus = new belvoRix.GUIUtils.CustomTextBox();
			this.btnClearFault = new CButtonLib.CButton();
			this.grpBoxFaultStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFaultStatus
			// 
			this.lblFaultStatus.AutoSize = true;
			this.lblFaultStatus.Location = new System.Drawing.Point(0, 0);
			this.lblFaultStatus.Name = "lblFaultStatus";
			this.lblFaultStatus.Size = new System.Drawing.Size(63, 13);
			this.lblFaultStatus.TabIndex = 59;
			this.lblFaultStatus.Text = "Fault Status";
			// 
			// grpBoxFaultStatus
			// 
			this.grpBoxFaultStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpBoxFaultStatus.BackgroundColor = System.Drawing.SystemColors.Control;
			this.grpBoxFaultStatus.BackgroundGradientColor = System.Drawing.Color.White;
			this.grpBoxFaultStatus.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
			this.grpBoxFaultStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
			this.grpBoxFaultStatus.BorderThickness = 2F;
			this.grpBoxFaultStatus.Controls.Add(this.tbFaultStatus);
			this.grpBoxFaultStatus.Controls.Add(this.btnClearFault);
			this.grpBoxFaultStatus.CustomGroupBoxColor = System.Drawing.Color.White;
			this.grpBoxFaultStatus.GroupImage = null;
			this.grpBoxFaultStatus.GroupTitle = "";
			this.grpBoxFaultStatus.Location = new System.Drawing.Point(0, 8);
			this.grpBoxFaultStatus.Margin = new System.Windows.Forms.Padding(0);
			this.grpBoxFaultStatus.Name = "grpBoxFaultStatus";
			this.grpBoxFaultStatus.Padding = new System.Windows.Forms.Padding(1);
			this.grpBoxFaultStatus.PaintGroupBox = false;
			this.grpBoxFaultStatus.RoundCorners = 10;
			this.grpBoxFaultStatus.ShadowColor = System.Drawing.Color.DarkGray;
			this.grpBoxFaultStatus.ShadowControl = false;
			this.grpBoxFaultStatus.ShadowThickness = 3;
			this.grpBoxFaultStatus.Size = new System.Drawing.Size(413, 48);
			this.grpBoxFaultStatus.TabIndex = 60;
			// 
			// tbFaultStatus
			// 
			this.tbFaultStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbFaultStatus.BackColor = System.Drawing.SystemColors.Control;
			this.tbFaultStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbFaultStatus.Cursor = System.Windows.Forms.Cursors.Default;
			this.tbFaultStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbFaultStatus.ForeColor = System.Drawing.Color.Red;
			this.tbFaultStatus.Location = new System.Drawing.Point(6, 15);
			this.tbFaultStatus.Multiline = true;
			this.tbFaultStatus.Name = "tbFaultStatus";
			this.tbFaultStatus.ReadOnly = true;
			this.tbFaultStatus.Size = new System.Drawing.Size(284, 29);
			this.tbFaultStatus.TabIndex = 1;
			this.tbFaultStatus.Text = "Message output";
			// 
			// btnClearFault
			// 
			this.btnClearFault.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnClearFault.BackColor = System.Drawing.Color.Transparent;
            this.btnClearFault.BorderColor = System.Drawing.Color.Black;
			designerRectTracker1.IsActive = false;
			designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
			this.btnClearFault.CenterPtTracker = designerRectTracker1;
			this.btnClearFault.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
			this.btnClearFault.Corners.All = ((short)(10));
			this.btnClearFault.Corners.LowerLeft = ((short)(10));
			this.btnClearFault.Corners.LowerRight = ((short)(10));
			this.btnClearFault.Corners.UpperLeft = ((short)(10));
			this.btnClearFault.Corners.UpperRight = ((short)(10));
			this.btnClearFault.FillType = CButtonLib.CButton.eFillType.Solid;
			this.btnClearFault.FocalPoints.CenterPtX = 0.1333333F;
			this.btnClearFault.FocalPoints.CenterPtY = 0.4782609F;
			this.btnClearFault.FocalPoints.FocusPtX = 0F;
			this.btnClearFault.FocalPoints.FocusPtY = 0F;
			designerRectTracker2.IsActive = false;
			designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
			this.btnClearFault.FocusPtTracker = designerRectTracker2;
			this.btnClearFault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClearFault.ForeColor = System.Drawing.Color.Black;
			this.btnClearFault.ImageIndex = 0;
			this.btnClearFault.Location = new System.Drawing.Point(333, 17);
			this.btnClearFault.Name = "btnClearFault";
			this.btnClearFault.Size = new System.Drawing.Size(75, 23);
			this.btnClearFault.TabIndex = 0;
			this.btnClearFault.Text = "Clear Fault";
			this.btnClearFault.TextShadowShow = false;
			this.btnClearFault.Click += new System.EventHandler(btnClearFault_Click);
			// 
			// FaultStatusControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lblFaultStatus);
			this.Controls.Add(this.grpBoxFaultStatus);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.Name = "FaultStatusControl";
			this.Size = new System.Drawing.Size(413, 56);
			this.grpBoxFaultStatus.ResumeLayout(false);
			this.grpBoxFaultStatus.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        #endregion

        public delegate void UpdateSerialData(object objSender, belvoRix.Logic.Lasers.Support.LaserUpdatedEvent dataReceivedEventArgs);
        private System.Collections.Generic.List<belvoRix.Logic.Messages> sortedLevel2Messages;
        private System.Collections.Generic.List<string> propNamesForLevel2;
        private Label lblFaultStatus;
        private Grouper grpBoxFaultStatus;
        private CButtonLib.CButton btnClearFault;
        private GUIUtils.CustomTextBox tbFaultStatus;
        private belvoRix.Logic.MessageHandlerContainer mhc = belvoRix.Logic.MessageHandler.LoadFromDocumentFormat(Properties.Resources.Messages);
        private belvoRix.Logic.Lasers.Laser laser;
    }
}
