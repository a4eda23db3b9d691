/*
 * Edits one numeric property of another object: Bind names the object and property, whose value is
 * read and written through reflection and shown in a text box with an optional description label,
 * step buttons and unit label. Any layout property change rebuilds all child controls in
 * ReloadContent and fixes the control's size to the computed width and input height. Return in the
 * text box writes the typed value back, while Escape or leaving the box restores the stored one.
 * Step buttons change the text and save it 500 ms after the last click. Update refreshes the text
 * only when the stored value changed and no stepped save is pending.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using belvoRix.GUIUtils;
using belvoRix.Infrastructure;
using belvoRix.Lysa.Util;
using belvoRix.Properties;

namespace belvoRix.Lysa.GuiExtensions
{
    public class SetpointControl : UserControl
    {
        private bool _descriptionEnabled;
        private int _beforeValueTextBoxPadding;
        private int _beforeNudPadding;
        private bool _nudEnabled;
        private bool _unitless;

        private Label _descriptionLabel;
        private belvoRix.GUIUtils.CustomNumericTextBox _valueTextBox;
        private Button _nudIncreaseButton;
        private Button _nudDecreaseButton;
        private Label _unitLabel;
        private Timer _nudSaveTimer;

        private string _backingPropertyName;
        private object _backingObject;

        /// <summary>
        /// Height of the text box and of the whole control; the step button size is derived from
        /// it.
        /// </summary>
        private int _inputHeight = 23;
        private int _descriptionWidth = 50;
        private int _valueWidth = 50;
        private int _unitWidth = 25;
        private int _beforeUnitLabelPadding = 1;
        private bool _showUnitLabel = true;
        private string _description = "X";

        private int NudButtonSideLength
        {
            // With the default 23 this is 23 / 2 + 2 = 13 by integer division; the two stacked
            // buttons overlap by one pixel, so together they span 25.
            get { return Height / 2 + 2; }
        }  

        /// <summary>
        /// Hides the inherited Height without the new keyword, so code using this type reads the
        /// input height, while code holding a Control reference still gets the inherited height.
        /// </summary>
        public int Height
        {
            get
            {
                return _inputHeight;
            }
            set
            {
                _inputHeight = value;
                ReloadContent();
            }
        }

        /// <summary>
        /// Enables or disables each child that exists, and the step buttons are also hidden while
        /// disabled. The getter reports the text box state, or false if there is no text box.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                if (_valueTextBox == null)
                {
                    return false;
                }
                
                return _valueTextBox.Enabled;
            }
            set
            {
                if (_descriptionLabel != null)
                {
                    _descriptionLabel.Enabled = value;
                }

                if (_valueTextBox != null)
                {
                    _valueTextBox.Enabled = value;
                }
                if (_unitLabel != null)
                {
                    _unitLabel.Enabled = value;
                }
                if (_nudIncreaseButton != null)
                {
                    _nudIncreaseButton.Enabled = value;
                    _nudIncreaseButton.Visible = value;
                }
                if (_nudDecreaseButton != null)
                {
                    _nudDecreaseButton.Enabled = value;
                    _nudDecreaseButton.Visible = value;
                }
            }
        }

        public bool DescriptionEnabled
        {
            get
            {
                return _descriptionEnabled;
            }
            set
            {
                var hasToMove = _descriptionEnabled != value;
                _descriptionEnabled = value;
                // Moving the control left by the description width plus padding when the
                // description appears, and right when it goes, keeps the text box at the same
                // place on the form: with width 50 and padding 0, X 200 becomes 150.
                if (hasToMove)
                {
                    if (_descriptionEnabled)
                    {
                        Location = new Point(Location.X - (DescriptionWidth + _beforeValueTextBoxPadding), Location.Y);
                    }
                    else
                    {
                        Location = new Point(Location.X + (DescriptionWidth + _beforeValueTextBoxPadding), Location.Y);        
                    }
                }
                ReloadContent();
            }
        }

        public int DescriptionWidth
        {
            get
            {
                return _descriptionWidth;
            }
            set
            {
                var hasToBeMoved = _descriptionWidth != value;
                var isThereMoreSpaceNow = value > _descriptionWidth;
                var movement = Math.Abs(_descriptionWidth - value);

                _descriptionWidth = value;
                
                // The control is shifted by the width change in the opposite direction so the text
                // box stays put: growing from 50 to 80 moves X left by 30, and shrinking back
                // moves it right by 30.
                if (hasToBeMoved)
                {
                    if (isThereMoreSpaceNow)
                    {
                        Location = new Point(Location.X - movement, Location.Y);
                    }
                    else
                    {
                        Location = new Point(Location.X + movement, Location.Y);
                    }
                }
                ReloadContent();
            }
        }

        public string Description
        {
            get
            {
                if (_descriptionLabel == null)
                {
                    return "";
                }
                return _descriptionLabel.Text;
            }
            set
            {
                // A non-empty description turns the description on, which also moves and rebuilds
                // the control; an empty one never turns it off.
                if(!DescriptionEnabled && value.Length > 0)
                {
                    DescriptionEnabled = true;
                }
                _description = value;

                if (_descriptionLabel != null)
                {
                    _descriptionLabel.Text = _description.Replace(":", string.Empty) + ":";
                }
            }
        }

        public int ValueWidth
        {
            get
            {
                return _valueWidth;
            }
            set
            {
                _valueWidth = value;
                ReloadContent();
            }
        }

        public bool NudEnabled
        {
            get
            {
                return _nudEnabled;
            }
            set
            {
                _nudEnabled = value;
                ReloadContent();
            }
        }

        public bool Unitless
        {
            get
            {
                return _unitless;
            }
            set
            {
                _unitless = value;
                ReloadContent();
            }
        }
        
        public bool ShowUnitLabel
        {
            get
            {
                return _showUnitLabel;
            }
            set
            {
                _showUnitLabel = value;
                ReloadContent();
            }
        }

        public string Unit
        {
            get
            {
                if (_unitLabel == null)
                {
                    return "";
                }
                return _unitLabel.Text;
            }
        }

        public int UnitWidth
        {
            get
            {
                return _unitWidth;
            }
            set
            {
                _unitWidth = value;
                ReloadContent();
            }
        }

        /// <summary>
        /// Amount added or subtracted per step-button click; 0.05 turns 20.00 into 20.05.
        /// </summary>
        public double NudStep { get; set; } = 0.05;

        /// <summary>
        /// The empty setters discard assignments made through this type, so only ReloadContent,
        /// writing to base, decides the size. Size is hidden with new, so an assignment through a
        /// Control reference still reaches the base property.
        /// </summary>
        public override Size MaximumSize
        {
            get
            {
                return base.MaximumSize;
            }
            set {}
        }

        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set {}
        }
        
        public SetpointControl()
        {
            SuspendLayout();
            
            AutoSize = false;
            
            // Builds the initial children, so the text box exists before any Bind call.
            ReloadContent();

            ResumeLayout();
        }

        /// <summary>
        /// Rebuilds every child control from the current settings. Because new controls are
        /// created, the text box shows "?" and the unit label "X" again until Update or Bind puts
        /// values back.
        /// </summary>
        private void ReloadContent()
        {
            SuspendLayout();
            
            // The old step timer is stopped and disposed first, so a pending stepped save is
            // dropped by a rebuild.
            if (_nudSaveTimer != null)
            {
                _nudSaveTimer.Stop();
                _nudSaveTimer.Dispose();
            }
            
            Controls.Clear(true);

            // modifiedWidth is the X where the text box starts; totalWidth sums the widths that
            // become the control's fixed size.
            var modifiedWidth = 0;
            var totalWidth = 0;
            
            if (DescriptionEnabled)
            {
                _descriptionLabel = new Label();
                _descriptionLabel.Location = new Point(0, 4);
                _descriptionLabel.Size = new Size(DescriptionWidth, 16);
                _descriptionLabel.Text = _description;
                _descriptionLabel.TextAlign = ContentAlignment.MiddleRight;
                _descriptionLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular);
                modifiedWidth = _descriptionLabel.Width + _beforeValueTextBoxPadding;
                Controls.Add(_descriptionLabel);
                
                totalWidth += modifiedWidth;
            }
            
            _valueTextBox = new belvoRix.GUIUtils.CustomNumericTextBox();
            _valueTextBox.AllowSpace = false;
            _valueTextBox.Location = new Point(modifiedWidth, _valueTextBox.Location.Y);
            _valueTextBox.Size = new Size(ValueWidth, Height);
            _valueTextBox.Text = "?";
            _valueTextBox.TextAlign = HorizontalAlignment.Right;
            // In the designer a fixed font is used; at run time the font comes from
            // Registry.Instance.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
            {
                _valueTextBox.Font = new Font("Lucida Console", 8.25f, FontStyle.Regular);
            }
            else
            {
                _valueTextBox.Font = Registry.Instance.DefaultTextBoxFont;
            }
            // The handlers are attached to each new text box, so they keep working after every
            // rebuild.
            _valueTextBox.KeyUp += _valueTextBox_KeyUp;
            _valueTextBox.LostFocus += _valueTextBox_LostFocus;
            Controls.Add(_valueTextBox);

            totalWidth += _valueTextBox.Width;
            
            // Without step buttons the unit label follows the text box after a 1-pixel gap.
            var unitLabelBeginX = _valueTextBox.Location.X + _valueTextBox.Width + _beforeUnitLabelPadding;
            
            if (NudEnabled)
            {
                _nudIncreaseButton = new Button();
                _nudDecreaseButton = new Button();
                _nudIncreaseButton.Margin = Padding.Empty;
                _nudDecreaseButton.Margin = Padding.Empty;
                _nudIncreaseButton.Padding = Padding.Empty;
                _nudDecreaseButton.Padding = Padding.Empty;
                _nudIncreaseButton.Text = "";
                _nudDecreaseButton.Text = "";
                _nudIncreaseButton.BackgroundImage = Resources.nud_increase;
                _nudDecreaseButton.BackgroundImage = Resources.nud_decrease;
                _nudIncreaseButton.BackgroundImageLayout = ImageLayout.Stretch;
                _nudDecreaseButton.BackgroundImageLayout = ImageLayout.Stretch;
                _nudIncreaseButton.Size = new Size(NudButtonSideLength, NudButtonSideLength);
                _nudDecreaseButton.Size = new Size(NudButtonSideLength, NudButtonSideLength);
                _nudIncreaseButton.Font = new Font("Lucida Console", 4.25f, FontStyle.Regular);
                _nudDecreaseButton.Font = new Font("Lucida Console", 4.25f, FontStyle.Regular);
                // The increase button sits 1 pixel above the text box top, and the decrease button
                // starts 1 pixel above the increase button's bottom edge.
                _nudIncreaseButton.Location = new Point(_valueTextBox.Location.X + _valueTextBox.Width + _beforeNudPadding, _valueTextBox.Location.Y - 1);
                _nudDecreaseButton.Location = new Point(_nudIncreaseButton.Location.X, _nudIncreaseButton.Location.Y + _nudIncreaseButton.Height - 1);
                _nudIncreaseButton.Click += _nudIncreaseButton_Click;
                _nudDecreaseButton.Click += _nudDecreaseButton_Click;
                _nudIncreaseButton.LostFocus += _nudButtons_LostFocus;
                _nudDecreaseButton.LostFocus += _nudButtons_LostFocus;
                Controls.Add(_nudIncreaseButton);
                Controls.Add(_nudDecreaseButton);

                // With step buttons the unit label moves past them: text box end + 0 + 13 + 1 at
                // the default height.
                unitLabelBeginX = _valueTextBox.Location.X + _valueTextBox.Width + _beforeNudPadding + NudButtonSideLength + _beforeUnitLabelPadding;
                
                totalWidth += _beforeNudPadding + NudButtonSideLength + _beforeUnitLabelPadding;

                // The timer starts disabled; the click handlers enable it, and its tick writes the
                // stepped text back once.
                _nudSaveTimer = new Timer();
                _nudSaveTimer.Enabled = false;
                _nudSaveTimer.Interval = 500;
                _nudSaveTimer.Tick += SaveTemperatureFromNudChange;
            }

            if (!Unitless && ShowUnitLabel)
            {
                _unitLabel = new Label();
                _unitLabel.Location = new Point(unitLabelBeginX, 4);
                _unitLabel.Size = new Size(UnitWidth, 16);
                _unitLabel.Text = "X";
                _unitLabel.TextAlign = ContentAlignment.MiddleLeft;
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
                {
                    _unitLabel.Font = new Font("Lucida Console", 8.25f, FontStyle.Regular);
                }
                else
                {
                    _unitLabel.Font = Registry.Instance.DefaultTextBoxFont;
                }
                Controls.Add(_unitLabel);

                totalWidth += _unitLabel.Width;
            }

            // Minimum, maximum and size get the same value, which fixes the control's size. With
            // description, step buttons and unit label at their defaults: 50 + 50 + 14 + 25 = 139
            // wide, 23 high.
            MinimumSize = new Size(totalWidth, Height);
            base.MaximumSize = MinimumSize;
            base.Size = MinimumSize;
            
            ResumeLayout();
        }

        public void Bind(object backingObject, string backingPropertyName)
        {
            // Each Bind overload must match the Unitless setting; a mismatch throws before
            // anything is stored.
            if (!Unitless)
            {
                throw new Exception("Value is not unitless - set the 'Unitless' property to true or call the other unit-based Bind function.");
            }
            SuspendLayout();
            _backingPropertyName = backingPropertyName;
            _backingObject = backingObject;
            // Shows the stored value right away in place of the "?" placeholder.
            _valueTextBox.Text = BackingPropertyValue();
            ResumeLayout();
        }

        public void Bind(object backingObject, string backingPropertyName, string unit)
        {
            if (Unitless)
            {
                throw new Exception("Value is unitless - set the 'Unitless' property to false or call the other unitless Bind function.");
            }
            SuspendLayout();
            _backingPropertyName = backingPropertyName;
            _backingObject = backingObject;
            // The unit is set before the property is read because BackingPropertyValue formats the
            // value in the unit label's text.
            _unitLabel.Text = unit;
            _valueTextBox.Text = BackingPropertyValue();
            // The unit label gets 13 pixels per character, so "mA" gets 26; the control's fixed
            // size is not recomputed here.
            _unitLabel.Size = new Size(_unitLabel.Text.Length * 13, 16);
            ResumeLayout();
        }

        /// <summary>
        /// Returns the text to show: "?" before Bind, or "1234.00" in the designer, and "-" when
        /// the property holds null. Unitless values use ToString with commas turned into dots, so
        /// 12,5 becomes 12.5; other values are cast to SiUnitValue and formatted in the unit
        /// label's text.
        /// </summary>
        private string BackingPropertyValue()
        {
            if (_backingObject == null)
            {
                return DesignMode ? "1234.00" : "?";
            }
            var value = _backingObject.GetType().GetProperty(_backingPropertyName).GetValue(_backingObject);

            if (value == null)
            {
                return "-";
            }
            
            if (Unitless)
            {
                return value.ToString().Replace(",", ".");
            }
            
            return ((SiUnitValue)value).ToString(_unitLabel.Text);
        }
        
        private void SetBackingPropertyValue(string value)
        {
            var property = _backingObject.GetType().GetProperty(_backingPropertyName);
            var valueType = property.PropertyType;
            
            // Commas become dots so both decimal separators are read the same way by the invariant
            // culture used below.
            value = value.Replace(",", ".");

            // Only digits and dots are kept, plus a leading minus sign, so letters are dropped: "-12.5 °C" becomes
            // "-12.5". Input without a digit or dot is ignored.
            var numberPartOfValue = new string(value.Where( c => char.IsDigit(c) || c == '.').ToArray());
            if (numberPartOfValue.IsEmpty())
            {
                return;
            }
            if (value.TrimStart().StartsWith("-"))
            {
                numberPartOfValue = "-" + numberPartOfValue;
            }
            
            if (Unitless)
            {
                // expected primitive types: int, float
                // if the variable is of type int (ignoring nud steps), the value will be cut off at the end
                // i.e. "5000.21" to "5000" 
                // all other primitives will be converted without any cut offs.
                object castedValue;
                if (valueType == typeof(int))
                {
                    // TakeWhile keeps a leading minus and the digits up to the first dot: "-3.7"
                    // becomes "-3", cut off rather than rounded.
                    castedValue = Convert.ToInt32(new string(numberPartOfValue.TakeWhile((c, i) => char.IsDigit(c) || (i == 0 && c == '-')).ToArray()));
                }
                else if (valueType == typeof(float))
                {
                    // The invariant culture makes the dot the decimal separator whatever the UI
                    // culture; text with two dots such as "1.2.3" passes the filter above and
                    // makes the conversion throw.
                    castedValue = Convert.ToSingle(numberPartOfValue, CultureInfo.InvariantCulture);
                }
                else
                {
                    castedValue = Convert.ChangeType(numberPartOfValue, valueType, CultureInfo.InvariantCulture);
                }
                property.SetValue(_backingObject, castedValue);
            }
            else
            {
                // expected type: SiUnitValue
                var constructor = valueType.GetConstructor(new[] {typeof(string), typeof(string)});
                // The constructor found above takes the number text and the unit label's text,
                // such as "20.5" and the unit passed to Bind.
                var valueWithUnit = constructor.Invoke(new object[] {numberPartOfValue, _unitLabel.Text});
                property.SetValue(_backingObject, valueWithUnit);
            }
        }

        public void Update()
        {
            // While a stepped value waits for its save, refreshing is skipped so the stored value
            // does not overwrite the stepped text.
            if (_nudEnabled && _nudSaveTimer.Enabled)
            {
                return;
            }

            SuspendLayout();
            // The text is replaced only on the first call or when the stored value changed since
            // the last refresh, so text typed but not yet saved survives repeated Update calls
            // until the stored value changes.
            if (_lastSeenValidValue.IsEmpty() || _lastSeenValidValue != BackingPropertyValue())
            {
                _valueTextBox.Text = BackingPropertyValue();
                _lastSeenValidValue = _valueTextBox.Text;
                _valueTextBox.HighlightIfNotEqualTo(BackingPropertyValue());
            }
            ResumeLayout();
        }

        public void SelectAll()
        {
            _valueTextBox.SelectAll();
        }

        private void _valueTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Return normalises commas and writes the text back, and Escape throws the edit away.
            // The highlight afterwards marks text that differs from the stored value, an edit not
            // yet saved.
            if (e.KeyCode == Keys.Return)
            {
                _valueTextBox.Text = _valueTextBox.Text.Replace(",", ".");
                SetBackingPropertyValue(_valueTextBox.Text);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                _valueTextBox.Text = BackingPropertyValue();
            }
            _valueTextBox.HighlightIfNotEqualTo(BackingPropertyValue());
        }
        
        /// <summary>
        /// Leaving the text box without Return discards the typed text and shows the stored value
        /// again.
        /// </summary>
        private void _valueTextBox_LostFocus(object sender, EventArgs e)
        {
            _valueTextBox.Text = BackingPropertyValue();
            _valueTextBox.HighlightIfNotEqualTo(BackingPropertyValue());
        }

        private string _lastSeenValidValue = "";

        /// <summary>
        /// Re-checks the highlight when a step button loses focus, since the stepped text may still
        /// differ from the stored value.
        /// </summary>
        private void _nudButtons_LostFocus(object sender, EventArgs e)
        {
            _valueTextBox.HighlightIfNotEqualTo(BackingPropertyValue());
        }

        private void _nudIncreaseButton_Click(object sender, EventArgs e)
        {
            // Parses the current text, adds one step and formats the sum through Temperature.C, so
            // 20.00 becomes 20.05 in that type's text form.
            _valueTextBox.Text = Temperature.C(_valueTextBox.Text.ToDouble() + NudStep).ToString();
            _valueTextBox.HighlightIfNotEqualTo(BackingPropertyValue());
            ResetAndStartNudSaveTimer();
        }
        
        private void _nudDecreaseButton_Click(object sender, EventArgs e)
        {
            _valueTextBox.Text = Temperature.C(_valueTextBox.Text.ToDouble() - NudStep).ToString();
            _valueTextBox.HighlightIfNotEqualTo(BackingPropertyValue());
            ResetAndStartNudSaveTimer();
        }
        
        /// <summary>
        /// Each click restarts the 500 ms countdown, so a run of clicks is written back once, 500
        /// ms after the last one. Stop then Start restarts a running interval, and setting Enabled
        /// starts an idle timer.
        /// </summary>
        private void ResetAndStartNudSaveTimer()
        {
            if (_nudSaveTimer.Enabled)
            {
                _nudSaveTimer.Stop();
                _nudSaveTimer.Start();
            }
            else
            {
                _nudSaveTimer.Enabled = true;
            }
        }
        
        private void SaveTemperatureFromNudChange(object sender, EventArgs e)
        {
            // Writes the stepped text to the property, then disables the timer, which lets Update
            // refresh the text again.
            SetBackingPropertyValue(_valueTextBox.Text);
            _nudSaveTimer.Enabled = false;
        }
    }
}
