/*
 * Shows one line of a multiline laser as a compact row: an enable checkbox, an on/off toggle
 * button, a wavelength label and a colored gradient bar. The control subscribes to the laser's
 * update event and moves each update onto the UI thread. Depending on which command was answered,
 * it re-reads the laser, syncs the checkbox or asks for a repaint. Most visual state is written in
 * the bar's Paint handler, so the other methods refresh the row by invalidating the bar. User
 * clicks call into the laser, and the laser's responses come back through the same update event.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.Infrastructure;
using belvoRix.Properties;

namespace belvoRix.GUI
{
	public class MultilineLevel1Control : UserControl
	{
		private Laser laser;
		/// <summary>
		/// Wavelength last drawn by the Paint handler; UpdateWlPanel compares against it to skip
		/// repaints when nothing changed.
		/// </summary>
		private int wl;
		// sets the default font color of the wavelength text of the multiline lasers
		private Color fontForecolor;

		/// <summary>
		/// Matches UpdateGui's signature so UpdateGui can pass itself to BeginInvoke.
		/// </summary>
		public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

		protected Image _ledGray, _ledOrange;

		private ButtonStyle _btnOnInactive;
		private ButtonStyle _btnOnActive;

		private IContainer components;
		private Panel wlPanel;
		private Label lblWavelength;
		public PictureBox laserOnLed;
		private CheckBox cbLINH;
		private CheckBox btnOn;

		/// <summary>
		/// Until this moment, checkbox change events are ignored; set 150 ms ahead each time the
		/// user toggles the line.
		/// </summary>
		private DateTime continueCheckboxEventListeningAfter = DateTime.Now;

		/// <summary>
		/// Bundles the four colors applied to a button-style checkbox so the active and inactive
		/// looks can be swapped in one call.
		/// </summary>
		private class ButtonStyle
		{
			private Color _mouseDown;
			private Color _mouseOver;
            private Color _backColor;
            private Color _checkedColor;

			public ButtonStyle(Color back, Color mouseDown, Color mouseOver, Color checkedColor)
			{
				_mouseOver = mouseOver;
				_mouseDown = mouseDown;
                _backColor = back;
                _checkedColor = checkedColor;
			}
			public void ChangeStyle(CheckBox b)
			{
				b.FlatAppearance.MouseDownBackColor = _mouseDown;
				b.FlatAppearance.MouseOverBackColor = _mouseOver;
                b.BackColor = _backColor;
                b.FlatAppearance.CheckedBackColor = _checkedColor;
			}
		
		}

		public MultilineLevel1Control(Laser l)
		{
			InitializeComponent();
			if (DesignMode)
			{
				return;
			}
			fontForecolor = lblWavelength.ForeColor;
			// DoubleBuffered is protected, so it is set through reflection on both the bar and the
			// control to cut flicker from frequent repaints.
			typeof(Panel).InvokeMember("DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null,
							this.wlPanel, new object[] { true });
			typeof(UserControl).InvokeMember("DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null,
							this, new object[] { true });

			laser = l;
			_btnOnInactive = new ButtonStyle(Color.DarkGray, Color.LightYellow,Color.LightGray, Color.LightYellow);
			_btnOnActive = new ButtonStyle(Color.LightYellow, Color.LightGray, Color.Yellow, Color.Gold);

			_ledGray = Properties.Resources.LedGray;
			_ledOrange = Properties.Resources.LedOrange;

			laserOnLed.Image = _ledGray;

			if (laser != null)
			{
				laser.LaserUpdatedEvent += UpdateGui;
			}
			laser.GetLaserWavelength();
		}

		private void UpdateGui(object sender, LaserUpdatedEvent e)
		{
			// Laser events can arrive on another thread; the call is queued onto the UI thread and
			// re-enters this method there.
			if (this.InvokeRequired)
			{
				UpdateSerialData uSD = UpdateGui;
				this.BeginInvoke(uSD, new object[] { sender, e });
			}
			else
			{
				switch (e.CommandResponse.CommandId)
				{
					case CommandId.LaserEnable:
					case CommandId.LaserDisable:
					case CommandId.LaserDiodeEnable:
					case CommandId.LaserDiodeEnable2:
					case CommandId.SetDigitalModulationOff:
					case CommandId.SetDigitalModulationOff2:
						{
							// Blocks the UI thread for 250 ms before ReadAll re-reads the laser
							// state, then repaints the row.
							Thread.Sleep(250);
							laser.ReadAll();
							EvalOnLed();
						}
						break;

					case CommandId.GetLaserActive:
                        // Setting Checked raises CheckedChanged; the handler then finds the
                        // checkbox equal to LaserActive and sends no command.
                        if (cbLINH.Checked != laser.LaserActive)
                            cbLINH.Checked = laser.LaserActive;
						break;
					case CommandId.SetLaserWaveLength:
						laser.GetLaserWavelength();
						break;
					case CommandId.GetLaserWaveLength:
						UpdateWlPanel();
						break;
                    case CommandId.DisableMultiLine:
                    case CommandId.EnableMultiLine:
                    case CommandId.ReadAll:
                        EvalOnLed();
                        break;
				}
			}
		}
		private void EvalOnLed()
		{
            wlPanel.Invalidate();
		}
		private void wlPanel_Paint(object sender, PaintEventArgs e)
		{
			Color c;
			if (cbLINH.Checked)
                c = WaveLength2Color.getColor(laser.LaserWaveLength);
			else
				c = Color.Gray;
			
			// The gradient blends from the control's background into the wavelength color, or into
			// gray when the line is disabled.
			LinearGradientBrush br = new LinearGradientBrush(wlPanel.ClientRectangle, this.BackColor, c, 180);
			e.Graphics.FillRectangle(br, wlPanel.ClientRectangle);

			wl = laser.LaserWaveLength;
			lblWavelength.Text = laser.LaserWaveLength.ToString() + " nm";

            // Button colors, pressed state and text all follow the laser's Armed and LaserActive
            // flags, so a click only shows its effect after a repaint.
            if (laser.Armed && laser.LaserActive)
                _btnOnActive.ChangeStyle(btnOn);
            else
                _btnOnInactive.ChangeStyle(btnOn);


            btnOn.Checked = laser.Armed;
			if (laser.Armed)
				btnOn.Text = "On";
			else
				btnOn.Text = "Off";
		}
		private void UpdateWlPanel()
		{
			// Negative wavelengths are ignored.
			if (laser.LaserWaveLength >= 0 && wl != laser.LaserWaveLength)
			{
				wlPanel.Invalidate();
				lblWavelength.Text = wl.ToString() + " nm";
			}
		}

        private void cbLINH_CheckedChanged(object sender, EventArgs e)
        {
           // Example: a toggle at time t sends one command; any further change events before t+150
           // ms return here with no command and no repaint.
           if (DateTime.Now < continueCheckboxEventListeningAfter)
               return;
           if (cbLINH.Checked != laser.LaserActive)
           {
               continueCheckboxEventListeningAfter = DateTime.Now.AddMilliseconds(150);
               laser.SetLaserActive(cbLINH.Checked);
               CustomPrints.OutputLogging("Turned line " + (cbLINH.Checked ? "ON" : "OFF"), null);
           }

           EvalOnLed();
        }

		private void MultilineLevel1Control_Load(object sender, EventArgs e)
		{
		}

		private void lblWavelength_Click(object sender, EventArgs e)
		{

		}

        private void btnOn_Click(object sender, EventArgs e)
        {
            // The checkbox's own Checked toggle is overwritten on the next paint from laser.Armed.
            if (laser.Armed)
                laser.SetLaserOff();
            else
                laser.SetLaserOn();
        }

		private void Level1Control_DoubleClick(object sender, EventArgs e)
		{
			// Only a logged-in session copies the laser-derived label text to the clipboard.
			if (Infrastructure.Registry.Instance.Session.IsLoggedIn)
				Clipboard.SetText(belvoRix.GUI.Base.Level1BaseInterface.GenerateJiraIssueLabelsForLaser(laser));
		}

		protected override void Dispose(bool disposing)
		{
			// Unsubscribing stops the laser from calling UpdateGui on a disposed control.
			if (disposing && laser != null)
			{
				laser.LaserUpdatedEvent -= UpdateGui;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblWavelength = new System.Windows.Forms.Label();
			this.wlPanel = new System.Windows.Forms.Panel();
			this.laserOnLed = new System.Windows.Forms.PictureBox();
			this.cbLINH = new System.Windows.Forms.CheckBox();
			this.btnOn = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.laserOnLed)).BeginInit();
			this.SuspendLayout();
			// 
			// lblWavelength
			// 
			this.lblWavelength.AutoSize = true;
			this.lblWavelength.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
			this.lblWavelength.Location = new System.Drawing.Point(65, 3);
			this.lblWavelength.Name = "lblWavelength";
			this.lblWavelength.Size = new System.Drawing.Size(35, 13);
			this.lblWavelength.TabIndex = 1;
			this.lblWavelength.Text = "label1";
			this.lblWavelength.Click += new System.EventHandler(this.lblWavelength_Click);
			// 
			// wlPanel
			// 
			this.wlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.wlPanel.Location = new System.Drawing.Point(106, 7);
			this.wlPanel.Name = "wlPanel";
			this.wlPanel.Size = new System.Drawing.Size(114, 6);
			this.wlPanel.TabIndex = 0;
			this.wlPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.wlPanel_Paint);
			// 
			// laserOnLed
			// 
			this.laserOnLed.Location = new System.Drawing.Point(50, 3);
			this.laserOnLed.Name = "laserOnLed";
			this.laserOnLed.Size = new System.Drawing.Size(8, 8);
			this.laserOnLed.TabIndex = 63;
			this.laserOnLed.TabStop = false;
			this.laserOnLed.Visible = false;
			// 
			// cbLINH
			// 
			this.cbLINH.AutoSize = true;
			this.cbLINH.Checked = true;
			this.cbLINH.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbLINH.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbLINH.Location = new System.Drawing.Point(7, 3);
			this.cbLINH.Name = "cbLINH";
			this.cbLINH.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cbLINH.Size = new System.Drawing.Size(15, 14);
			this.cbLINH.TabIndex = 64;
			this.cbLINH.UseVisualStyleBackColor = true;
			this.cbLINH.CheckedChanged += new System.EventHandler(this.cbLINH_CheckedChanged);
			// 
			// btnOn
			// 
			this.btnOn.Appearance = System.Windows.Forms.Appearance.Button;
			this.btnOn.AutoSize = true;
			this.btnOn.Checked = true;
			this.btnOn.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnOn.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.btnOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOn.Font = new System.Drawing.Font("Arial Rounded MT Bold", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOn.Location = new System.Drawing.Point(34, 0);
			this.btnOn.Name = "btnOn";
			this.btnOn.Size = new System.Drawing.Size(25, 18);
			this.btnOn.TabIndex = 65;
			this.btnOn.Text = "On";
			this.btnOn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOn.UseVisualStyleBackColor = false;
			this.btnOn.Click += new System.EventHandler(this.btnOn_Click);
			// 
			// MultilineLevel1Control
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.btnOn);
			this.Controls.Add(this.cbLINH);
			this.Controls.Add(this.laserOnLed);
			this.Controls.Add(this.lblWavelength);
			this.Controls.Add(this.wlPanel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.Name = "MultilineLevel1Control";
			this.Size = new System.Drawing.Size(221, 18);
			this.Load += new System.EventHandler(this.MultilineLevel1Control_Load);
			((System.ComponentModel.ISupportInitialize)(this.laserOnLed)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
