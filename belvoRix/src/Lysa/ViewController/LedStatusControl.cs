/*
 * Windows Forms user control that shows three LED images for a Laser model: power, laser emission
 * and fault. The constructor starts every LED gray. SetupWith binds one laser and subscribes to
 * its command-completed event. Each completion is re-posted to the UI thread, and only a
 * status__values completion repaints the LEDs from the laser's EmissionReady and HasFault. Dispose
 * removes the subscription.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using belvoRix.Lysa.Model;

namespace belvoRix.Lysa.ViewController {
    public class LedStatusControl : UserControl
    {
        /// <summary>
        /// Null until SetupWith succeeds. UpdateLeds reads it without a null check, so it relies on
        /// the handler being attached only after this is set.
        /// </summary>
        private Laser _laser;
        public LedStatusControl ()
        {
            InitializeComponent ();
            // When DesignMode reports true, the resource images are not loaded and the LEDs are
            // left with no image.
            if (DesignMode)
                return;

            // The four images are fetched once here and reused by every UpdateLeds call.
            _ledGrayImage = belvoRix.Properties.Resources.LedGray;
            _ledGreenImage = belvoRix.Properties.Resources.LedGreen;
            _ledOrangeImage = belvoRix.Properties.Resources.LedOrange;
            _ledRedImage = belvoRix.Properties.Resources.LedRed;

            // Gray on all three means no status reply has been handled yet.
            _powerOnLed.Image = _ledGrayImage;
            _laserOnLed.Image = _ledGrayImage;
            _faultLed.Image   = _ledGrayImage;
        }

        ~LedStatusControl ()
        {
            // The finalizer also detaches the handler, if a laser was ever bound.
            if (_laser != null)
            {
                _laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse;
            }
        }

        public void SetupWith (Laser laser)
        {
            // Binding happens at most once: a null laser is ignored, and so is a second call once
            // a laser is set, even with a different laser.
            if (laser == null || _laser != null)
                return;

            _laser = laser;
            // From here on the laser's event holds a reference to this control until Dispose
            // removes this handler.
            _laser.GetCommandCompletedEventHandler += OnLaserGetCommandResponse;
        }


        #region Internals

        /// <summary>
        /// This delegate matches the handler's signature so the handler can hand itself to
        /// BeginInvoke.
        /// </summary>
        public delegate void UpdateGuiDelegate (CommandPath commandContext);

        /// <summary>
        /// The laser may raise this event on a worker thread. In that case the call queues itself
        /// on the UI thread and returns, and the queued call then sees InvokeRequired as false.
        /// Every command path other than status__values is ignored.
        /// </summary>
        private void OnLaserGetCommandResponse (CommandPath commandContext)
        {
            if (InvokeRequired)
            {
                var theDelegate = new UpdateGuiDelegate (OnLaserGetCommandResponse);

                // BeginInvoke does not wait for the UI thread, so the thread raising the event is
                // not held up by the repaint.
                BeginInvoke (theDelegate, commandContext);

                return;
            }

            if (commandContext == CommandPath.status__values)
            {
                UpdateLeds ();
            }
        }

        /// <summary>
        /// Power is always set green because any status reply shows the device is answering. Laser
        /// is orange when EmissionReady, otherwise gray. Fault is red when HasFault, otherwise
        /// gray. For example, EmissionReady true and HasFault false gives green, orange, gray. A
        /// subclass can override this mapping.
        /// </summary>
        protected virtual void UpdateLeds ()
        {
            // The three image swaps are batched so layout runs once, at ResumeLayout.
            SuspendLayout ();

            _powerOnLed.Image = _ledGreenImage;
            _laserOnLed.Image = _laser.EmissionReady ? _ledOrangeImage : _ledGrayImage;
            _faultLed.Image   = _laser.HasFault() ? _ledRedImage : _ledGrayImage;

            ResumeLayout ();
        }

        /// <summary>
        /// On an explicit dispose, detaches the laser handler and disposes the designer component container.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // Only an explicit Dispose detaches here; the finalizer does its own detaching.
            if (disposing && _laser != null)
            {
                _laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse;
            }
            // The components container stays null unless designer code assigns it, hence the
            // check.
            if (disposing && components != null)
            {
                components.Dispose ();
            }
            // The base disposal runs last, after the laser no longer points at this control.
            base.Dispose (disposing);
        }

        #region Private Elements

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// These images are shared by all three LEDs, and each PictureBox holds one of them at a
        /// time.
        /// </summary>
        private Image _ledGrayImage;
        private Image _ledGreenImage;
        private Image _ledOrangeImage;
        private Image _ledRedImage;

        /// <summary>
        /// Rows pair by vertical position: the Power On label (y 17) goes with _powerOnLed (y 21),
        /// Laser On (y 31) with _laserOnLed (y 35), and Error (y 45) with _faultLed (y 49). The
        /// numbers in the label field names do not follow this order.
        /// </summary>
        private Label    lblLedStatus;
        private Grouper  grpBoxLedStatus;
        private Label    label24;
        private PictureBox _powerOnLed;
        private Label    label27;
        private PictureBox _laserOnLed;
        private Label    label25;
        private PictureBox _faultLed;

        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            this.lblLedStatus = new System.Windows.Forms.Label();
            this.grpBoxLedStatus = new Grouper();
            this.label24 = new System.Windows.Forms.Label();
            this._powerOnLed = new System.Windows.Forms.PictureBox();
            this.label27 = new System.Windows.Forms.Label();
            this._laserOnLed = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this._faultLed = new System.Windows.Forms.PictureBox();
            // Each SuspendLayout and BeginInit here is matched by a ResumeLayout or EndInit at the
            // end of this method, so the properties are applied as one batch.
            this.grpBoxLedStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._powerOnLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._laserOnLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._faultLed)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLedStatus
            // 
            this.lblLedStatus.AutoSize = true;
            this.lblLedStatus.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLedStatus.Location = new System.Drawing.Point(0, 0);
            this.lblLedStatus.Name = "lblLedStatus";
            this.lblLedStatus.Size = new System.Drawing.Size(61, 13);
            this.lblLedStatus.TabIndex = 57;
            this.lblLedStatus.Text = "LED Status";
            // 
            // grpBoxLedStatus
            // 
            this.grpBoxLedStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // With the anchor set on all four sides, the group box stretches with the control.
            // PaintGroupBox false and an empty title leave its own drawing mostly off.
            this.grpBoxLedStatus.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grpBoxLedStatus.BackgroundGradientColor = System.Drawing.Color.White;
            this.grpBoxLedStatus.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grpBoxLedStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(177)))), ((int)(((byte)(177)))));
            this.grpBoxLedStatus.BorderThickness = 1F;
            this.grpBoxLedStatus.Controls.Add(this.label24);
            this.grpBoxLedStatus.Controls.Add(this._powerOnLed);
            this.grpBoxLedStatus.Controls.Add(this.label27);
            this.grpBoxLedStatus.Controls.Add(this._laserOnLed);
            this.grpBoxLedStatus.Controls.Add(this.label25);
            this.grpBoxLedStatus.Controls.Add(this._faultLed);
            this.grpBoxLedStatus.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grpBoxLedStatus.GroupImage = null;
            this.grpBoxLedStatus.GroupTitle = "";
            // The group box starts at y 8, just under the caption label at y 0. Its height of 79
            // brings its bottom to 87, the control's full height.
            this.grpBoxLedStatus.Location = new System.Drawing.Point(0, 8);
            this.grpBoxLedStatus.Name = "grpBoxLedStatus";
            this.grpBoxLedStatus.Padding = new System.Windows.Forms.Padding(1);
            this.grpBoxLedStatus.PaintGroupBox = false;
            this.grpBoxLedStatus.RoundCorners = 5;
            this.grpBoxLedStatus.ShadowColor = System.Drawing.Color.DarkGray;
            this.grpBoxLedStatus.ShadowControl = false;
            this.grpBoxLedStatus.ShadowThickness = 3;
            this.grpBoxLedStatus.Size = new System.Drawing.Size(170, 79);
            this.grpBoxLedStatus.TabIndex = 58;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(6, 17);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(44, 12);
            this.label24.TabIndex = 73;
            this.label24.Text = "Power On";
            // 
            // _powerOnLed
            // 
            this._powerOnLed.Location = new System.Drawing.Point(68, 21);
            this._powerOnLed.Name = "_powerOnLed";
            this._powerOnLed.Size = new System.Drawing.Size(8, 8);
            this._powerOnLed.TabIndex = 69;
            this._powerOnLed.TabStop = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(6, 45);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(24, 12);
            this.label27.TabIndex = 76;
            this.label27.Text = "Error";
            // 
            // _laserOnLed
            // 
            this._laserOnLed.Location = new System.Drawing.Point(68, 35);
            this._laserOnLed.Name = "_laserOnLed";
            this._laserOnLed.Size = new System.Drawing.Size(8, 8);
            this._laserOnLed.TabIndex = 70;
            this._laserOnLed.TabStop = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(6, 31);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(40, 12);
            this.label25.TabIndex = 74;
            this.label25.Text = "Laser On";
            // 
            // _faultLed
            // 
            this._faultLed.Location = new System.Drawing.Point(68, 49);
            this._faultLed.Name = "_faultLed";
            this._faultLed.Size = new System.Drawing.Size(8, 8);
            this._faultLed.TabIndex = 72;
            this._faultLed.TabStop = false;
            // 
            // LedStatusControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblLedStatus);
            this.Controls.Add(this.grpBoxLedStatus);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "LedStatusControl";
            this.Size = new System.Drawing.Size(170, 87);
            // The inner group box finishes its layout before the control's own ResumeLayout and
            // PerformLayout, so the outer pass sees the final child sizes.
            this.grpBoxLedStatus.ResumeLayout(false);
            this.grpBoxLedStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._powerOnLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._laserOnLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._faultLed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
