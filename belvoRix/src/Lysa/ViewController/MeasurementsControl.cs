/*
 * Shows a titled panel of label pairs and refreshes each value label from its ValueDelegate
 * whenever the attached Laser raises its get-command-completed event. Callers add rows with
 * AddDelegate, which also fills each value once, then call SetupWith to subscribe. The
 * label-to-delegate dictionary links adding and refreshing. The subscription is removed on Dispose
 * and in the finalizer.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Lysa.Model;

namespace belvoRix.Lysa.ViewController
{
    public partial class MeasurementsControl : UserControl
    {

        private Laser _laser;
        private Dictionary<Label, ValueDelegate> _labelDelegates;

        public int TitleLabelWidth { get; set; } = 120;

        public MeasurementsControl()
        {
            InitializeComponent();
            _labelDelegates = new Dictionary<Label, ValueDelegate>();
            Disposed += (sender, args) =>
            {
                if (_laser != null) { _laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse; }
            };
        }

        ~MeasurementsControl()
        {
            if (_laser != null) { _laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse; }
        }

        public string Title
        {
            get => lblMeasured.Text;
            set => lblMeasured.Text = value;
        }

        /// <summary>
        /// Stacked layout: each row spans 46 pixels, with the value 23 below its title, so row 2
        /// puts the title at y=92 and the value at y=115.
        /// </summary>
        public void AddDelegate(int row, string title, ValueDelegate valueDelegate)
        {
            SuspendLayout();
            var titleLabel = new Label()
            {
                Text = title + ":",
            };

            var valueLabel = new Label()
            {
                Text = valueDelegate(),
            };

            titleLabel.Font = Registry.Instance.DefaultLabelFont;
            valueLabel.Font = Registry.Instance.DefaultLabelFont;

            titleLabel.Location = new Point(0, row * 46);
            valueLabel.Location = new Point(0, row * 46 + 23);

            _panel.Controls.Add(titleLabel);
            _panel.Controls.Add(valueLabel);

            _labelDelegates.Add(valueLabel, valueDelegate);
            ResumeLayout();
        }

        /// <summary>
        /// Side-by-side layout: each column pair spans TitleLabelWidth + 60, so with the default
        /// 120, pair 1 in row 2 puts the title at (180, 46) and the value at (300, 46).
        /// </summary>
        public void AddDelegate(int row, int columnPair, string title, ValueDelegate valueDelegate)
        {
            var spaceBetweenValues = TitleLabelWidth + 60;
            var titleLabel = new Label()
            {
                Text = title + ":",
            };

            var valueLabel = new Label()
            {
                Text = valueDelegate(),
            };

            titleLabel.Location = new Point(columnPair * spaceBetweenValues, row * 23);
            valueLabel.Location = new Point(TitleLabelWidth + columnPair * spaceBetweenValues, row * 23);
            
            titleLabel.Width = TitleLabelWidth;
            valueLabel.Width = 60;

            _panel.Controls.Add(titleLabel);
            _panel.Controls.Add(valueLabel);

            _labelDelegates.Add(valueLabel, valueDelegate);
        }

        public int NumberOfDelegates()
        {
            return _labelDelegates.Count;
        }

        public void SetupWith(Laser laser)
        {
            _laser = laser;
            // Until this is called, value labels keep the text they got in AddDelegate.
            _laser.GetCommandCompletedEventHandler += OnLaserGetCommandResponse;
        }

        public delegate void UpdateGuiDelegate(CommandPath commandContext);

        private void OnLaserGetCommandResponse(CommandPath commandContext)
        {
            // While hidden the control keeps its old text until a response arrives after it
            // becomes visible.
            if (!Visible)
            {
                return;
            }

            // A response raised off the UI thread is queued onto it without blocking the sender.
            if (InvokeRequired)
            {
                UpdateGuiDelegate d = OnLaserGetCommandResponse;
                BeginInvoke(d, new object[] { commandContext });
                return;
            }

            // Every delegate is re-read on every response, whichever command completed.
            foreach (var ld in _labelDelegates)
            {
                ld.Key.Text = ld.Value();
            }
        }
    }
}
