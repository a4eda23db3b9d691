/*
 * Lets the user pick the serial port and baud rate. The constructor lists the ports found on the
 * machine and loads both boxes from Properties.Settings. OK writes the boxes back and saves them,
 * then sets DialogResult.OK, which ends a modal ShowDialog. Cancel closes the dialog without
 * touching the settings.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace SelraTo.Gui
{
    /// <summary>
    /// Tools > Options: the serial port and baud rate to connect with. They start from the saved
    /// settings; OK stores and saves what was chosen.
    /// </summary>
    public class OptionsDlg : Form
    {
        private Label labelPort;
        private ComboBox cbPort;
        private Label labelBaud;
        private ComboBox cbBaud;
        private Button buttonOk;
        private Button buttonCancel;

        public OptionsDlg()
        {
            InitializeComponent();
            // The list holds the ports present when the dialog is built, but the box stays
            // editable, so a saved port that is not listed still shows and can be kept.
            cbPort.Items.AddRange(SerialPort.GetPortNames());
            SerialPortName = Properties.Settings.Default.SerialPortName;
            SerialBaudRate = Properties.Settings.Default.SerialBaudRate;
        }

        public string SerialPortName
        {
            get { return cbPort.Text.Trim(); }
            set { cbPort.Text = value; }
        }

        public int SerialBaudRate
        {
            get
            {
                int baud;
                // Text that is not a whole number, such as "abc" or an empty box, falls back to
                // the saved rate instead of throwing, so OK never stores a non-number.
                return int.TryParse(cbBaud.Text, out baud) ? baud : Properties.Settings.Default.SerialBaudRate;
            }
            set { cbBaud.Text = value.ToString(); }
        }

        private void InitializeComponent()
        {
            labelPort = new Label();
            cbPort = new ComboBox();
            labelBaud = new Label();
            cbBaud = new ComboBox();
            buttonOk = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            // 
            // labelPort
            // 
            labelPort.AutoSize = true;
            labelPort.Location = new Point(12, 15);
            labelPort.Name = "labelPort";
            labelPort.Text = "Serial port";
            // 
            // cbPort
            // 
            cbPort.Location = new Point(90, 12);
            cbPort.Name = "cbPort";
            cbPort.Size = new Size(160, 21);
            cbPort.TabIndex = 0;
            // 
            // labelBaud
            // 
            labelBaud.AutoSize = true;
            labelBaud.Location = new Point(12, 42);
            labelBaud.Name = "labelBaud";
            labelBaud.Text = "Baud rate";
            // 
            // cbBaud
            // 
            cbBaud.Items.AddRange(new object[] { "19200", "115200" });
            cbBaud.Location = new Point(90, 39);
            cbBaud.Name = "cbBaud";
            cbBaud.Size = new Size(160, 21);
            cbBaud.TabIndex = 1;
            // 
            // buttonOk
            // 
            buttonOk.Location = new Point(94, 75);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(75, 23);
            buttonOk.TabIndex = 2;
            buttonOk.Text = "OK";
            buttonOk.Click += new EventHandler(buttonOk_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(175, 75);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "Cancel";
            // 
            // OptionsDlg
            // 
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(264, 110);
            Controls.Add(labelPort);
            Controls.Add(cbPort);
            Controls.Add(labelBaud);
            Controls.Add(cbBaud);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OptionsDlg";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Options";
            ResumeLayout(false);
            PerformLayout();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.SerialPortName = SerialPortName;
            Properties.Settings.Default.SerialBaudRate = SerialBaudRate;
            Properties.Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
