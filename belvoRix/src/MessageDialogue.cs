/*
 * Shows a top-most dialog with a caller-supplied icon, a wrapped text label and a close button,
 * and can also close itself after a delay. The constructors chain together: the two-argument one
 * supplies the system information icon, and the timed one adds a System.Timers.Timer whose Elapsed
 * event runs the same close handler as the button. That timer fires off the UI thread, so the
 * handler re-posts itself with BeginInvoke before stopping the timer and closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace belvoRix
{
    public class MessageDialogue : CustomForm
    {
        /// <summary>
        /// Matches the close handler's signature so BeginInvoke can call it again on the UI thread.
        /// </summary>
        private delegate void EventHandlerDelegate(object sender, EventArgs e);

        private Icon _icon;

        /// <summary>
        /// Used to close the form after a given time.
        /// </summary>
        private System.Timers.Timer _closeTimer;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private CButtonLib.CButton buttonClose;
        private System.Windows.Forms.Label infLbl;

        /// <summary>
        /// Create a message box showing a title, text and an icon that closes automatically
        /// after the given time.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="text"></param>
        /// <param name="iconType"></param>
        /// <param name="closeTimerInterval">Time before the form closes (ms)</param>
        public MessageDialogue(string title, string text, Icon iconType, int closeTimerInterval) : this(title, text, iconType)
        {
            _closeTimer = new System.Timers.Timer();
            _closeTimer.Enabled = false;
            // Must be greater than zero, or the Interval setter throws ArgumentException.
            _closeTimer.Interval = closeTimerInterval;
            // ElapsedEventArgs derives from EventArgs, so the button's click handler also fits the
            // timer event.
            _closeTimer.Elapsed += new ElapsedEventHandler(this.buttonClose_Click);
            _closeTimer.Start();
        }

        /// <summary>
        /// Create a message box showing a title, text and an icon.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="text"></param>
        /// <param name="iconType"></param>
        public MessageDialogue(string title, string text, Icon iconType)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            _icon = iconType;
            infLbl.Text = text;
            this.Text = title;
            // The label auto-sizes with a 240 px width cap, so the text wraps; the form adds a 100
            // px margin, e.g. a 200x40 label gives a 300x140 form.
            this.Width = infLbl.Width + 100;
            this.Height = infLbl.Height + 100;
        }

        /// <summary>
        /// Create a message box showing a title and text with a standard information icon.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="text"></param>
        public MessageDialogue(string title, string text) : this(title, text, SystemIcons.Information)
        {
        }

        /// <summary>
        /// Stops the close timer and closes the form.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        { 
            // True when called from the timer's thread.
            if (this.InvokeRequired)
            {
                var d = new EventHandlerDelegate(this.buttonClose_Click);
                this.BeginInvoke(d, new object[] { sender, e });
                return;
            }
            // Null unless the timed constructor was used.
            if (_closeTimer != null)
            {
                _closeTimer.Stop();
            }
            this.Close();
        }

        private void MessageDialogue_Paint(object sender, PaintEventArgs e)
        {
            int halfSelfWidth = this.Width / 2;
            int halfBitmapWidth = _icon.Size.Width / 2;
            // Centers the button horizontally using integer division, e.g. width 300 and button 75
            // give 150 - 37 = 113.
            int CloseX = (this.Width / 2) - this.buttonClose.Size.Width/2;
            // Draws the icon at (16,16), left of the label, which starts at x = 60.
            e.Graphics.DrawIcon(_icon, 16, 16);
            this.buttonClose.Location = new Point(CloseX, this.buttonClose.Location.Y);
        }

        protected override void Dispose( bool disposing )
        {
            if(disposing)
            {
                if ( components != null ) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageDialogue));
            CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
            this.buttonClose = new CButtonLib.CButton();
            this.infLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BorderColor = System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this.buttonClose.CenterPtTracker = designerRectTracker1;
            this.buttonClose.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.buttonClose.Corners.All = ((short)(10));
            this.buttonClose.Corners.LowerLeft = ((short)(10));
            this.buttonClose.Corners.LowerRight = ((short)(10));
            this.buttonClose.Corners.UpperLeft = ((short)(10));
            this.buttonClose.Corners.UpperRight = ((short)(10));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FillType = CButtonLib.CButton.eFillType.NormalFilled;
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
            this.buttonClose.Location = new System.Drawing.Point(100, 174);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 15;
            this.buttonClose.Text = "Exit";
            this.buttonClose.TextShadowShow = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // infLbl
            // 
            this.infLbl.AutoSize = true;
            this.infLbl.Location = new System.Drawing.Point(60, 16);
            this.infLbl.MaximumSize = new System.Drawing.Size(240, 0);
            this.infLbl.Name = "infLbl";
            this.infLbl.Size = new System.Drawing.Size(28, 13);
            this.infLbl.TabIndex = 16;
            this.infLbl.Text = "Text";
            // 
            // MessageDialogue
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(284, 209);
            this.Controls.Add(this.infLbl);
            this.Controls.Add(this.buttonClose);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageDialogue";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Information";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MessageDialogue_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
