/*
 * Runs a modal dialog that collects a serial port, a baud rate, a laser platform and a laser head,
 * and hands them back through three read-only properties. The constructor fills the platform and
 * head lists from their enum descriptions and the baud list with two fixed rates. The Load handler
 * then fills the port list from the LaserList given to the constructor. Connect checks that every
 * list has a selection, builds a LaserType and sets DialogResult.OK, while Close cancels. The
 * properties are only filled after an OK result.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using belvoRix.Logic;

namespace belvoRix
{
    public class AddLaserForm : CustomForm
    {
        #region Additional objects

        /// <summary>
        /// Only read here, for its last known ports; it must not be null, because UpdatePortsList
        /// calls into it without a check.
        /// </summary>
        private LaserList List;

        #endregion

        #region Construction
        public AddLaserForm(LaserList list)
        {
            InitializeComponent();
            // Stored before the form can load, since the Load handler reads it through
            // UpdatePortsList.
            this.List = list;
            this.lbAddLaser.Text = "Select Port, Baud Rate and Laser Type";

            this.cbConnectAsDriver.BeginUpdate();      
            // Enum.GetValues returns the values sorted by value, which gives the item order that
            // the index cast in btnConnect_Click relies on.
            foreach (LaserPlatform enumValue in Enum.GetValues(typeof(LaserPlatform)))
            {
                this.cbConnectAsDriver.Items.Add(LaserType.GetEnumDescription(enumValue));
            }
            this.cbConnectAsDriver.EndUpdate();

            this.cbConnectAsHead.BeginUpdate();
            foreach (LaserHead enumValue in Enum.GetValues(typeof(LaserHead)))
            {
                this.cbConnectAsHead.Items.Add(LaserType.GetEnumDescription(enumValue));
            }
            this.cbConnectAsHead.EndUpdate();


            this.cbBaudRate.BeginUpdate();    
            // These are stored as ints, not strings, and nothing is preselected, so the user must
            // pick one.
            this.cbBaudRate.Items.Add(115200);  
            this.cbBaudRate.Items.Add(19200);
            this.cbBaudRate.EndUpdate();
        }
        #endregion

        #region Returned objects
        
        /// <summary>
        /// Set only when all four choices are present; left unset when the dialog is cancelled.
        /// </summary>
        public LaserType Lasertype { get; private set; }
        /// <summary>
        /// Stays null until Connect passes every check.
        /// </summary>
        public string Baudrate { get; private set; }

        public string Port { get; private set; }
        #endregion

        #region Events

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // buttonClose has DialogResult.Cancel and closes the form; the prompt is reset so a
            // reshown dialog starts clean.
            this.lbAddLaser.Text = "Select Port, Baud Rate and Laser Type";
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Checks run in order, so only the first missing choice is reported.
            if (this.cbConnectAsDriver.SelectedItem == null)
            {
                this.lbAddLaser.Text = "No chosen laser driver for connecting";
                // The dialog stays open (its result is set only once every choice is made), so
                // the user can fix the choice.
                this.DialogResult = DialogResult.None;
                return;
            }

            if (this.cbConnectAsHead.SelectedItem == null)
            {
                this.lbAddLaser.Text = "No chosen laser head for connecting";
                this.DialogResult = DialogResult.None;
                return;
            }

            if (cbBaudRate.SelectedItem == null)
            {
                this.lbAddLaser.Text = "No chosen Baud Rate for connecting";
                this.DialogResult = DialogResult.None;
                return;
            }


            if (cbCOMPort.SelectedItem == null)
            {
                this.lbAddLaser.Text = "No chosen COM port for connecting";
                this.DialogResult = DialogResult.None;
                return;
            }
                         
            
            // The combo index is cast straight to the enum, so items must stay in the order
            // Enum.GetValues added them and the enum values must run 0, 1, 2…; index 1 yields
            // value 1.
            this.Lasertype = new LaserType((LaserPlatform)Enum.Parse(typeof(LaserPlatform), ((LaserPlatform)this.cbConnectAsDriver.SelectedIndex).ToString()), (LaserHead)Enum.Parse(typeof(LaserHead), ((LaserHead)this.cbConnectAsHead.SelectedIndex).ToString()));
            // Baud items are stored as ints, so 115200 is returned as "115200".
            this.Baudrate = (string)this.cbBaudRate.SelectedItem.ToString();
            // The port text is exactly as LaserList reported it.
            this.Port = (string)this.cbCOMPort.SelectedItem.ToString();
            // Setting OK closes the modal dialog, and ShowDialog returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }
          
        private void AddLaserForm_Load(object sender, EventArgs e)
        {
            // Ports are read on each load rather than in the constructor, so showing the same
            // instance again picks up the list's current ports.
            UpdatePortsList();

            this.lbAddLaser.Text = "Select Port, Baud Rate and Laser Type";
        }
        #endregion

        #region Methods

        public void UpdatePortsList()
        {
            // The guard only matters if this method runs before InitializeComponent has created
            // the combo.
            if (this.cbCOMPort != null)
            {
                // Rebuilt on every load from the list's last known ports, which drops any earlier
                // selection.
                this.cbCOMPort.Items.Clear();
                this.cbCOMPort.BeginUpdate();
                foreach (string port in List.getLastKnownAvailiblePorts())
                {
                    this.cbCOMPort.Items.Add(port);
                }
                this.cbCOMPort.EndUpdate();
            }
        }
        #endregion

        /// <summary>
        /// Frees the designer's component container first, then the base form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Additional form code

        private System.ComponentModel.IContainer components = null;
        private CButtonLib.CButton buttonClose;
        private CustomComboBox cbCOMPort;
        private CustomComboBox cbBaudRate;
        private CustomComboBox cbConnectAsDriver;
        private CustomComboBox cbConnectAsHead;
        private CButtonLib.CButton btnConnect;
        private System.Windows.Forms.Label lbAddLaser;

        /// <summary>
        /// This is the designer layout. CancelButton makes Escape act like Close, and every combo
        /// is a DropDownList, so any selection must be one of the items added in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddLaserForm));
            CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker3 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker4 = new CButtonLib.DesignerRectTracker();
            this.buttonClose = new CButtonLib.CButton();
            this.lbAddLaser = new System.Windows.Forms.Label();
            this.btnConnect = new CButtonLib.CButton();
            this.cbConnectAsHead = new CustomComboBox();
            this.cbConnectAsDriver = new CustomComboBox();
            this.cbBaudRate = new CustomComboBox();
            this.cbCOMPort = new CustomComboBox();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BorderColor = System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this.buttonClose.CenterPtTracker = designerRectTracker1;
            this.buttonClose.ColorFillSolid = System.Drawing.Color.FromArgb(0, 166, 235);
            this.buttonClose.Corners.All = 10;
            this.buttonClose.Corners.LowerLeft = 10;
            this.buttonClose.Corners.LowerRight = 10;
            this.buttonClose.Corners.UpperLeft = 10;
            this.buttonClose.Corners.UpperRight = 10;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FillType = CButtonLib.CButton.eFillType.Solid;
            this.buttonClose.FocalPoints.CenterPtX = 0.5866666F;
            this.buttonClose.FocalPoints.CenterPtY = 1F;
            this.buttonClose.FocalPoints.FocusPtX = 0F;
            this.buttonClose.FocalPoints.FocusPtY = 0F;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this.buttonClose.FocusPtTracker = designerRectTracker2;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.ImageIndex = 0;
            this.buttonClose.Location = new System.Drawing.Point(112, 152);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 15;
            this.buttonClose.Text = "Close";
            this.buttonClose.TextShadowShow = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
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
            // btnConnect
            // 
            this.btnConnect.BackColor = System.Drawing.Color.Transparent;
            this.btnConnect.BorderColor = System.Drawing.Color.Black;
            designerRectTracker3.IsActive = false;
            designerRectTracker3.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
            this.btnConnect.CenterPtTracker = designerRectTracker3;
            this.btnConnect.ColorFillSolid = System.Drawing.Color.FromArgb(0, 166, 235);
            this.btnConnect.Corners.All = 10;
            this.btnConnect.Corners.LowerLeft = 10;
            this.btnConnect.Corners.LowerRight = 10;
            this.btnConnect.Corners.UpperLeft = 10;
            this.btnConnect.Corners.UpperRight = 10;
            this.btnConnect.FillType = CButtonLib.CButton.eFillType.Solid;
            designerRectTracker4.IsActive = false;
            designerRectTracker4.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
            this.btnConnect.FocusPtTracker = designerRectTracker4;
            this.btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnect.ForeColor = System.Drawing.Color.Black;
            this.btnConnect.ImageIndex = 0;
            this.btnConnect.Location = new System.Drawing.Point(31, 152);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 21;
            this.btnConnect.Text = "Connect";
            this.btnConnect.TextShadowShow = false;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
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
            // AddLaserForm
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
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.Name = "AddLaserForm";
            this.Text = "Add Laser";
            this.Load += new System.EventHandler(this.AddLaserForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
