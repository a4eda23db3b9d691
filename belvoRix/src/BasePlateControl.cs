/*
 * The control shows a laser's base plate temperature on a slider the user cannot move. SetupWith
 * stores the laser, subscribes to its update event and sets the slider range; each ReadAll
 * response then copies the laser's reading into baseplatetemp and the slider. The scroll handler
 * reads that same field, so a drag is reverted to the last accepted reading. Dispose detaches the
 * handler from the laser.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace belvoRix
{
    /// <summary>
    /// Read-only temperature display: the slider follows the laser's readings and snaps back
    /// whenever the user drags it.
    /// </summary>
    public class BasePlateControl : UserControl
    {
        /// <summary>
        /// Matches UpdateGui's signature so BeginInvoke can call it again on the UI thread.
        /// </summary>
        public delegate void UpdateSerialData(Object objSender, belvoRix.Logic.Lasers.Support.LaserUpdatedEvent dataReceivedEventArgs);
        private belvoRix.Logic.Lasers.Laser laser;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblBasePlateTemp;
        private Grouper grpBoxBasePlateTemp;
        private MediaSlider.MediaSlider basePlateTempColorSlider;
        /// <summary>
        /// Last value shown on the slider; it stays 35 until the first in-range ReadAll reading
        /// arrives.
        /// </summary>
        private int baseplatetemp = 35;

        public BasePlateControl()
        {
            InitializeComponent();
        }
        public void SetupWith(belvoRix.Logic.Lasers.Laser l)
        {
            // With a null laser nothing is subscribed, so the slider keeps showing 35.
            laser = l;
            if (laser != null)
            {
                laser.LaserUpdatedEvent += new System.EventHandler<belvoRix.Logic.Lasers.Support.LaserUpdatedEvent>(UpdateGui);
            }
            // Readings outside this 5..65 range are shown as 35 instead, e.g. 70 displays 35.
            basePlateTempColorSlider.Minimum = 5;
            basePlateTempColorSlider.Maximum = 65;
            basePlateTempColorSlider.Value = baseplatetemp;
        }

        private void UpdateGui(Object sender, belvoRix.Logic.Lasers.Support.LaserUpdatedEvent e)
        {
            // Laser events may arrive on another thread; BeginInvoke queues the update on the UI
            // thread without blocking the sender.
            if (this.InvokeRequired)
            {
                UpdateSerialData update = new UpdateSerialData(UpdateGui);
                this.BeginInvoke(update, new Object[] { sender, e });
                return;
            }
            // Responses to other commands leave the slider unchanged.
            if (e.CommandResponse.CommandId == belvoRix.Logic.CommandId.ReadAll)
            {
                baseplatetemp = (int)laser.BasePlateTemp;
                if (baseplatetemp >= basePlateTempColorSlider.Minimum && baseplatetemp <= basePlateTempColorSlider.Maximum)
                {
                    basePlateTempColorSlider.Value = baseplatetemp;
                }
                else
                {
                    baseplatetemp = 35;
                    basePlateTempColorSlider.Value = baseplatetemp;
                }
            }
        }

        private void basePlateTempColorSlider_Scroll(object sender, ScrollEventArgs e)
        {
            // Undo any user drag by restoring the last reading.
            basePlateTempColorSlider.Value = baseplatetemp;
        }

        private void unsubscribeToEvents()
        {
            if (laser != null)
            {
                // A new delegate instance still removes the handler, because delegate removal
                // matches on target and method rather than on the instance.
                laser.LaserUpdatedEvent -= new System.EventHandler<belvoRix.Logic.Lasers.Support.LaserUpdatedEvent>(UpdateGui);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Detach from the laser so its event stops calling into a disposed control.
            unsubscribeToEvents();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The 5..65 range set here is set again by SetupWith, which also replaces the initial
        /// value of 10 with 35.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblBasePlateTemp = new System.Windows.Forms.Label();
            this.grpBoxBasePlateTemp = new Grouper();
            this.basePlateTempColorSlider = new MediaSlider.MediaSlider();
            this.grpBoxBasePlateTemp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBasePlateTemp
            // 
            this.lblBasePlateTemp.AutoSize = true;
            this.lblBasePlateTemp.Location = new System.Drawing.Point(0, 0);
            this.lblBasePlateTemp.Name = "lblBasePlateTemp";
            this.lblBasePlateTemp.Size = new System.Drawing.Size(121, 13);
            this.lblBasePlateTemp.TabIndex = 7;
            this.lblBasePlateTemp.Text = "Base Plate Temperature";
            // 
            // grpBoxBasePlateTemp
            // 
            this.grpBoxBasePlateTemp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grpBoxBasePlateTemp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpBoxBasePlateTemp.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grpBoxBasePlateTemp.BackgroundGradientColor = System.Drawing.Color.White;
            this.grpBoxBasePlateTemp.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpBoxBasePlateTemp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.grpBoxBasePlateTemp.BorderThickness = 2F;
            this.grpBoxBasePlateTemp.Controls.Add(this.basePlateTempColorSlider);
            this.grpBoxBasePlateTemp.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grpBoxBasePlateTemp.GroupImage = null;
            this.grpBoxBasePlateTemp.GroupTitle = "";
            this.grpBoxBasePlateTemp.Location = new System.Drawing.Point(0, 8);
            this.grpBoxBasePlateTemp.Name = "grpBoxBasePlateTemp";
            this.grpBoxBasePlateTemp.Padding = new System.Windows.Forms.Padding(1);
            this.grpBoxBasePlateTemp.PaintGroupBox = false;
            this.grpBoxBasePlateTemp.RoundCorners = 10;
            this.grpBoxBasePlateTemp.ShadowColor = System.Drawing.Color.DarkGray;
            this.grpBoxBasePlateTemp.ShadowControl = false;
            this.grpBoxBasePlateTemp.ShadowThickness = 3;
            this.grpBoxBasePlateTemp.Size = new System.Drawing.Size(558, 88);
            this.grpBoxBasePlateTemp.TabIndex = 8;
            // 
            // basePlateTempColorSlider
            // 
            this.basePlateTempColorSlider.Animated = false;
            this.basePlateTempColorSlider.AnimationSize = 0.2F;
            this.basePlateTempColorSlider.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
            this.basePlateTempColorSlider.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.basePlateTempColorSlider.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.basePlateTempColorSlider.BackColor = System.Drawing.SystemColors.Control;
            this.basePlateTempColorSlider.BackgroundImage = null;
            this.basePlateTempColorSlider.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.basePlateTempColorSlider.ButtonBorderColor = System.Drawing.Color.Black;
            this.basePlateTempColorSlider.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.basePlateTempColorSlider.ButtonCornerRadius = ((uint)(2u));
            this.basePlateTempColorSlider.ButtonSize = new System.Drawing.Size(10, 16);
            this.basePlateTempColorSlider.ButtonStyle = MediaSlider.MediaSlider.ButtonType.GlassOverlap;
            this.basePlateTempColorSlider.ContextMenuStrip = null;
            this.basePlateTempColorSlider.LargeChange = 2;
            this.basePlateTempColorSlider.Location = new System.Drawing.Point(5, 25);
            this.basePlateTempColorSlider.Margin = new System.Windows.Forms.Padding(0);
            this.basePlateTempColorSlider.Maximum = 65;
            this.basePlateTempColorSlider.Minimum = 5;
            this.basePlateTempColorSlider.Name = "basePlateTempColorSlider";
            this.basePlateTempColorSlider.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.basePlateTempColorSlider.ShowButtonOnHover = false;
            this.basePlateTempColorSlider.Size = new System.Drawing.Size(528, 47);
            this.basePlateTempColorSlider.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.basePlateTempColorSlider.SmallChange = 1;
            this.basePlateTempColorSlider.SmoothScrolling = false;
            this.basePlateTempColorSlider.TabIndex = 14;
            this.basePlateTempColorSlider.TickColor = System.Drawing.Color.DarkGray;
            this.basePlateTempColorSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.basePlateTempColorSlider.TickType = MediaSlider.MediaSlider.TickMode.Standard;
            this.basePlateTempColorSlider.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.basePlateTempColorSlider.TrackDepth = 11;
            this.basePlateTempColorSlider.TrackFillColor = System.Drawing.Color.Blue;
            this.basePlateTempColorSlider.TrackFillColor2 = System.Drawing.Color.Green;
            this.basePlateTempColorSlider.TrackFillColor3 = System.Drawing.Color.Red;
            this.basePlateTempColorSlider.TrackHigherValue = 50;
            this.basePlateTempColorSlider.TrackLowerValue = 10;
            this.basePlateTempColorSlider.TrackMode = MediaSlider.MediaSlider.TrackDrawMode.Temp;
            this.basePlateTempColorSlider.TrackShadow = false;
            this.basePlateTempColorSlider.TrackShadowColor = System.Drawing.Color.DarkGray;
            this.basePlateTempColorSlider.TrackStyle = MediaSlider.MediaSlider.TrackType.Value;
            this.basePlateTempColorSlider.Value = 10F;
            this.basePlateTempColorSlider.Scroll += new System.Windows.Forms.ScrollEventHandler(this.basePlateTempColorSlider_Scroll);
            // 
            //  BasePlateControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblBasePlateTemp);
            this.Controls.Add(this.grpBoxBasePlateTemp);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "BasePlateControl";
            this.Size = new System.Drawing.Size(558, 96);
            this.grpBoxBasePlateTemp.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
