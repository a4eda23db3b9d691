using System.Windows.Forms;

namespace belvoRix.GUI
{
    /// <summary>
    /// Header row above the TEC rows of the TEC settings panels. Each caption sits over the column
    /// of the same field in TecControl, so the two must keep the same x positions.
    /// </summary>
    public class TecHeaderControl : UserControl
    {
        public TecHeaderControl()
        {
            InitializeComponent();
        }

        /// <summary> Adds one caption whose left edge is at x. </summary>
        private void AddCaption(string text, int x, int width)
        {
            Label caption = new Label();
            caption.AutoSize = false;
            caption.Location = new System.Drawing.Point(x, 2);
            caption.Size = new System.Drawing.Size(width, 13);
            caption.Text = text;
            Controls.Add(caption);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            // Columns of TecControl: number 13, enabled 66, running 127, drive 189, set point 253,
            // temperature 333, fault 393.
            AddCaption("TEC", 13, 45);
            AddCaption("Enable", 52, 45);
            AddCaption("Run", 120, 40);
            AddCaption("Drive (%)", 180, 65);
            AddCaption("Set (°C)", 253, 70);
            AddCaption("Temp (°C)", 329, 60);
            AddCaption("Fault", 393, 122);
            // 
            // TecHeaderControl
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = System.Drawing.Color.Transparent;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            Margin = new Padding(3, 1, 3, 1);
            Name = "TecHeaderControl";
            Size = new System.Drawing.Size(530, 17);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
