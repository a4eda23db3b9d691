/*
 * Shows a fixed-height pair of labels, a description ending in a colon and a value, and refreshes
 * the value text whenever the laser reports a completed get command. The width setters lay the
 * labels side by side and resize the control through AdaptSize. SetupWith attaches the response
 * handler and stores the delegate that supplies the shown text. Responses that arrive off the UI
 * thread are posted back to it before the label changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Lysa.Model;

namespace belvoRix.Lysa.GuiExtensions
{
    public class ReadingControl : UserControl
    {
        public delegate void UpdateGuiDelegate(CommandPath commandContext);

        /// <summary>
        /// The setter discards every assigned value, so the limits set in the constructor stay in
        /// place.
        /// </summary>
        public override Size MaximumSize
        {
            get
            {
                return base.MaximumSize;
            }
            set {}
        }
        
        public string Description
        {
            get
            {
                return _descriptionLabel.Text;
            }
            set
            {
                // Colons in the value are removed and one is appended, so "Power:" and "Power"
                // both show "Power:".
                _descriptionLabel.Text = value.Replace(":", string.Empty) + ":";
            }
        }
        
        public int DescriptionWidth
        {
            get
            {
                return _descriptionLabel.Size.Width;
            }
            set
            {
                _descriptionLabel.Size = new Size(value, _descriptionLabel.Size.Height);
                // The value label is moved to start right after the description label, so widening
                // the description pushes the value right.
                _valueLabel.Location = new Point(_descriptionLabel.Size.Width + _padding, _valueLabel.Location.Y);
                AdaptSize();
            }
        }

        public int ValueWidth
        {
            get
            {
                return _valueLabel.Size.Width;
            }
            set
            {
                _valueLabel.Size = new Size(value, _valueLabel.Size.Height);
                AdaptSize();
            }
        }

        public ReadingControl()
        {
            AutoSize = false;
            
            // A maximum width of zero leaves the width unlimited while the height is capped at the
            // private Height of 23, not the inherited control height.
            base.MaximumSize = new Size(0, Height);
            Size = new Size(Size.Width, Height);

            _descriptionLabel = new Label();
            _valueLabel = new Label();
            _descriptionLabel.TextAlign = ContentAlignment.MiddleRight;
            _descriptionLabel.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular);
            _valueLabel.TextAlign = ContentAlignment.MiddleLeft;
            _valueLabel.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular);
            
            // Going through the properties places the value label and runs AdaptSize: with zero
            // padding the control becomes 50 + 0 + 60 + 0 = 110 wide.
            DescriptionWidth = 50;
            ValueWidth = 60;
            
            Controls.Add(_descriptionLabel);
            Controls.Add(_valueLabel);
        }
        
        /// <summary>
        /// Subscribes to the laser event until this control is disposed; calling this twice
        /// attaches the handler twice.
        /// </summary>
        public void SetupWith(Laser laser, ValueDelegate valueDelegate)
        {
            _laser = laser;
            _laser.GetCommandCompletedEventHandler += OnLaserGetCommandResponse;
            Disposed += (s, e) => laser.GetCommandCompletedEventHandler -= OnLaserGetCommandResponse;
            _valueDelegate = valueDelegate;
        }

        private void AdaptSize()
        {
            var width = _descriptionLabel.Size.Width + _padding + _valueLabel.Size.Width + _padding;
            Size = new Size(width, Height);
        }

        private void OnLaserGetCommandResponse(CommandPath commandContext)
        {
            // Responses are dropped while the control is hidden, so the label keeps its old text
            // until the next response after it is shown again.
            if(!Visible)
                return;
            
            // BeginInvoke queues this same method on the UI thread without waiting; there
            // InvokeRequired is false and the label is set. The command path is not checked, so
            // any completed get command refreshes the value.
            if (InvokeRequired)
            {
                var deleg = new UpdateGuiDelegate(OnLaserGetCommandResponse);
                BeginInvoke(deleg, new object[] { commandContext });
            }
            else
            {
                _valueLabel.Text = _valueDelegate();
            }
        }
        
        private ValueDelegate _valueDelegate;
        private Laser _laser;

        private int Height { get; } = 23;
        private int _padding = 0;
        
        private Label _descriptionLabel;
        private Label _valueLabel;
    }
}
