using System;
using System.Drawing;
using System.Windows.Forms;

namespace belvoRix.Lysa.ViewController
{
    /// <summary>
    /// Warns that bursts are triggered by command (trigger source "COMMAND"); its button asks the
    /// owner, through DeactivateButtonClick, to switch that trigger off.
    /// </summary>
    public class LowLatencyWarningControl : UserControl
    {
        private Label _warningLabel;
        private Button _deactivateButton;

        public event EventHandler DeactivateButtonClick;

        public LowLatencyWarningControl()
        {
            _warningLabel = new Label();
            _deactivateButton = new Button();
            SuspendLayout();

            // With AutoSize off and a fixed 270 by 32 size, the text wraps onto two lines and
            // stays left of the button at x 276.
            _warningLabel.AutoSize = false;
            _warningLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _warningLabel.ForeColor = Color.FromArgb(178, 34, 34);
            _warningLabel.Location = new Point(0, 4);
            _warningLabel.Name = "_warningLabel";
            _warningLabel.Size = new Size(270, 32);
            _warningLabel.Text = "Low latency trigger is active: bursts are triggered by command.";

            _deactivateButton.Location = new Point(276, 6);
            _deactivateButton.Name = "_deactivateButton";
            _deactivateButton.Size = new Size(80, 25);
            _deactivateButton.Text = "Deactivate";
            _deactivateButton.UseVisualStyleBackColor = true;
            // Re-raised with this control as sender, so subscribers see the warning panel and not
            // the inner button. It is a no-op when nobody subscribes.
            _deactivateButton.Click += (sender, e) => DeactivateButtonClick?.Invoke(this, e);

            Controls.Add(_warningLabel);
            Controls.Add(_deactivateButton);
            Name = "LowLatencyWarningControl";
            Size = new Size(360, 40);
            ResumeLayout(false);
        }
    }
}
