/*
 * Shows labelled laser readings that refresh each time the laser raises its update event. Callers
 * register each reading with AddDelegate, which places a title label and a value label and pairs
 * the value label with its delegate. SetupWith subscribes to the laser, and each update reruns
 * every delegate into its label on the UI thread, unless the control is hidden.
 */
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using belvoRix.Logic.Lasers;

    public partial class MeasuredControl : UserControl
    {
        /// <summary>
        /// Maps each value label to the delegate that produces its text, and OnLaserUpdated
        /// refreshes every pair in it.
        /// </summary>
        private readonly Dictionary<Label, ValueDelegate> _labelDelegates;
        public MeasuredControl()
        {
            this.InitializeComponent();
            this._labelDelegates = new Dictionary<Label, ValueDelegate>();
        }
        ~MeasuredControl()
        {
            if (_laser != null) {
                this._laser.LaserUpdatedEvent -= this.OnLaserUpdated;
            }
        }
        /// <summary>
        /// Stacked layout in 46-pixel rows, with the title on top and the value 23 pixels below it.
        /// Row 2, for example, puts the title at y=92 and the value at y=115.
        /// </summary>
        public void AddDelegate(int row, string title, ValueDelegate valueDelegate)
        {
            Label titleL = new Label {
                Text = title + ":"
            };
            // The delegate runs once here, so the label shows a value before the first laser
            // update.
            Label valueL = new Label {
                Text = valueDelegate()
            };
            titleL.Location = new Point(0, row * 46);
            valueL.Location = new Point(0, row * 46 + 23);
            _panel.Controls.Add(titleL);
            _panel.Controls.Add(valueL);
            this._labelDelegates.Add(valueL, valueDelegate);
        }

        /// <summary>
        /// Grid layout in 23-pixel rows, where each column pair is 180 pixels wide: a 120-pixel
        /// title, then a 60-pixel value. Row 1, pair 1 puts the title at (180,23) and the value at
        /// (300,23).
        /// </summary>
        public void AddDelegate(int row, int columnPair, string title, ValueDelegate valueDelegate)
        {
            Label titleL = new Label {
                Text = title + ":"
            };
            Label valueL = new Label {
                Text = valueDelegate()
            };
            titleL.Location = new Point( columnPair * 180 ,row * 23);
            valueL.Location = new Point(120 + columnPair * 180, row * 23);
            titleL.Width = 120;
            valueL.Width = 60;
            _panel.Controls.Add(titleL);
            _panel.Controls.Add(valueL);
            this._labelDelegates.Add(valueL, valueDelegate);
        }

        private Laser _laser;
        public void SetupWith(Laser laser)
        {
            this._laser = laser;
            this._laser.LaserUpdatedEvent += this.OnLaserUpdated;
            // Removes the handler when the control is disposed, through the laser captured by this
            // lambda.
            this.Disposed += (s, e) => laser.LaserUpdatedEvent -= this.OnLaserUpdated;
        }
       public delegate void OnLaserUpdatedInvokable(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        private void OnLaserUpdated(object sender, LaserUpdatedEvent e)
        {
            // A hidden control ignores the update and picks up new values only on a later update
            // after it becomes visible.
            if (this.Visible == false) {
                return;
            }
            // An update raised off the UI thread re-enters this method through BeginInvoke, so
            // labels are written only on the UI thread.
            if (this.InvokeRequired) {
                OnLaserUpdatedInvokable logicDeleg =
                    (OnLaserUpdatedInvokable)this.OnLaserUpdated;
                this.BeginInvoke(logicDeleg, sender, e);
                return;
            }
            foreach (KeyValuePair<Label, ValueDelegate> kvp in this._labelDelegates) {
                kvp.Key.Text = kvp.Value();
            }
        }
    }
}
