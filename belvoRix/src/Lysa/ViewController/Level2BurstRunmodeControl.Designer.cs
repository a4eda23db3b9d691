using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using CButtonLib;
using belvoRix.Lysa.Model;
using belvoRix.Properties;


namespace belvoRix.Lysa.ViewController
{
    public partial class Level2BurstRunmodeControl
    {
        private System.Windows.Forms.RadioButton _runmodeSelectRadioButton;

        private belvoRix.Lysa.GuiExtensions.SetpointControl _reprateSetpointControl;

        protected CButtonLib.CButton _trigButton;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.ComboBox _modesDropdown;


        private belvoRix.Lysa.GuiExtensions.SetpointControl _pulseNumberSetpointControl;

        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Level2BurstRunmodeControl));
            CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
            this._runmodeSelectRadioButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this._trigButton = new CButtonLib.CButton();
            this._modesDropdown = new System.Windows.Forms.ComboBox();
            this._reprateSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this._pulseNumberSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this.SuspendLayout();

            this._runmodeSelectRadioButton.Location = new System.Drawing.Point(0, 2);
            this._runmodeSelectRadioButton.Name = "_runmodeSelectRadioButton";
            this._runmodeSelectRadioButton.Size = new System.Drawing.Size(125, 17);
            this._runmodeSelectRadioButton.TabIndex = 1;
            this._runmodeSelectRadioButton.TabStop = true;
            this._runmodeSelectRadioButton.Text = "Burst";
            this._runmodeSelectRadioButton.UseVisualStyleBackColor = true;
            this._runmodeSelectRadioButton.Click += new System.EventHandler(this._runmodeSelectRadioButton_Click);

            this.label3.Location = new System.Drawing.Point(352, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 82;

            this._trigButton.BackColor = System.Drawing.Color.Transparent;
            this._trigButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(147)))), ((int)(((byte)(45)))));
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this._trigButton.CenterPtTracker = designerRectTracker1;
            this._trigButton.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(150)))), ((int)(((byte)(30)))));
            this._trigButton.Corners.All = ((short)(3));
            this._trigButton.Corners.LowerLeft = ((short)(3));
            this._trigButton.Corners.LowerRight = ((short)(3));
            this._trigButton.Corners.UpperLeft = ((short)(3));
            this._trigButton.Corners.UpperRight = ((short)(3));
            this._trigButton.FillType = CButtonLib.CButton.eFillType.Solid;
            this._trigButton.FocalPoints.CenterPtX = 0F;
            this._trigButton.FocalPoints.CenterPtY = 0.6086956F;
            this._trigButton.FocalPoints.FocusPtX = 0F;
            this._trigButton.FocalPoints.FocusPtY = 0F;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this._trigButton.FocusPtTracker = designerRectTracker2;
            this._trigButton.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._trigButton.ForeColor = System.Drawing.Color.Black;
            this._trigButton.ImageIndex = 0;
            this._trigButton.Location = new System.Drawing.Point(337, 57);
            this._trigButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this._trigButton.Name = "_trigButton";
            this._trigButton.Size = new System.Drawing.Size(60, 23);
            this._trigButton.TabIndex = 86;
            this._trigButton.Text = "Trigger";
            this._trigButton.TextMargin = new System.Windows.Forms.Padding(2, 7, 2, 2);
            this._trigButton.TextShadowShow = false;
            this._trigButton.Click += new System.EventHandler(this._trigButton_Click);

            this._modesDropdown.DropDownStyle = ComboBoxStyle.DropDownList;
            this._modesDropdown.FormattingEnabled = true;
            this._modesDropdown.Location = new System.Drawing.Point(81, 1);
            this._modesDropdown.Name = "_modesDropdown";
            this._modesDropdown.Size = new System.Drawing.Size(60, 21);
            this._modesDropdown.TabIndex = 91;
            this._modesDropdown.SelectedValueChanged += new System.EventHandler(this._comboBox_SelectedValueChanged);

            this._reprateSetpointControl.Description = "Rep. Rate:";
            this._reprateSetpointControl.DescriptionEnabled = true;
            this._reprateSetpointControl.DescriptionWidth = 80;
            this._reprateSetpointControl.Height = 23;
            this._reprateSetpointControl.Location = new System.Drawing.Point(90, 29);
            this._reprateSetpointControl.MaximumSize = new System.Drawing.Size(155, 23);
            this._reprateSetpointControl.MinimumSize = new System.Drawing.Size(155, 23);
            this._reprateSetpointControl.Name = "_reprateSetpointControl";
            this._reprateSetpointControl.NudEnabled = false;
            this._reprateSetpointControl.NudStep = 0.05D;
            this._reprateSetpointControl.ShowUnitLabel = true;
            this._reprateSetpointControl.Size = new System.Drawing.Size(155, 23);
            this._reprateSetpointControl.TabIndex = 4;
            this._reprateSetpointControl.Unitless = false;
            this._reprateSetpointControl.UnitWidth = 25;
            this._reprateSetpointControl.ValueWidth = 50;

            this._pulseNumberSetpointControl.Description = "Pulse Count:";
            this._pulseNumberSetpointControl.DescriptionEnabled = true;
            this._pulseNumberSetpointControl.DescriptionWidth = 80;
            this._pulseNumberSetpointControl.Height = 23;
            this._pulseNumberSetpointControl.Location = new System.Drawing.Point(90, 57);
            this._pulseNumberSetpointControl.MaximumSize = new System.Drawing.Size(130, 23);
            this._pulseNumberSetpointControl.MinimumSize = new System.Drawing.Size(130, 23);
            this._pulseNumberSetpointControl.Name = "_pulseNumberSetpointControl";
            this._pulseNumberSetpointControl.NudEnabled = false;
            this._pulseNumberSetpointControl.NudStep = 0.05D;
            this._pulseNumberSetpointControl.ShowUnitLabel = true;
            this._pulseNumberSetpointControl.Size = new System.Drawing.Size(130, 23);
            this._pulseNumberSetpointControl.TabIndex = 85;
            this._pulseNumberSetpointControl.Unitless = true;
            this._pulseNumberSetpointControl.UnitWidth = 25;
            this._pulseNumberSetpointControl.ValueWidth = 50;

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            this.Controls.Add(this._modesDropdown);
            this.Controls.Add(this._trigButton);
            this.Controls.Add(this._pulseNumberSetpointControl);
            this.Controls.Add(this._reprateSetpointControl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._runmodeSelectRadioButton);
            this.MinimumSize = new System.Drawing.Size(400, 35);
            this.Name = "Level2BurstRunmodeControl";
            this.Size = new System.Drawing.Size(400, 83);
            this.ResumeLayout(false);
        }
    }
}
