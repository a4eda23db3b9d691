/*
 * Lets the user pick a serial port, baud rate, laser platform and laser head, then exposes the
 * choice through Lasertype, Baudrate and Port. The constructor fills the four lists, and Connect
 * either keeps the dialog open with a message in the label or fills the three properties as the
 * dialog closes with OK. Close ends the dialog as Cancel and leaves the properties unset.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using belvoRix.Logic;

namespace belvoRix
{
    public partial class PortSettingsForm : CustomForm
    {
        public PortSettingsForm()
        {
            InitializeComponent();

            lbAddLaser.Text = "Select Port, Baud Rate and Laser Type";

            this.cbConnectAsDriver.BeginUpdate();
            foreach (LaserPlatform e in LaserPlatform.GetValues(typeof(LaserPlatform)))
            {
                 this.cbConnectAsDriver.Items.Add(LaserType.GetEnumDescription(e));
            }
            this.cbConnectAsDriver.EndUpdate();

            this.cbConnectAsHead.BeginUpdate();
            foreach (LaserHead e in LaserHead.GetValues(typeof(LaserHead)))
            {
                // Only head values 0 through 9 are listed, so list position n matches head value n
                // when Connect reads SelectedIndex.
                if ((int)e <= 9)  // will limit the number of listed heads
                {
                    this.cbConnectAsHead.Items.Add(LaserType.GetEnumDescription(e));
                }
            }
            this.cbConnectAsHead.EndUpdate();

            this.cbBaudRate.BeginUpdate();
            // Items are boxed ints, so Connect turns the choice into a string such as "115200".
            this.cbBaudRate.Items.Add(115200);
            this.cbBaudRate.Items.Add(19200);
            this.cbBaudRate.EndUpdate();

            this.cbCOMPort.BeginUpdate();
            foreach (string portName in SerialPort.GetPortNames())
            {
                // Each system port name passes through LaserList.filteredPortName before it is
                // shown, and Connect returns that shown text as Port.
                this.cbCOMPort.Items.Add(LaserList.filteredPortName(portName));
            }
            this.cbCOMPort.EndUpdate();
        }

        public LaserType Lasertype { get; private set; }
        public string Baudrate { get; private set; }
        public string Port { get; private set; }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel and makes it the CancelButton, so the
        /// dialog closes without any code here.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            lbAddLaser.Text = "Select Port, Baud Rate and Laser Type";
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (this.cbConnectAsDriver.SelectedItem == null)
            {
                lbAddLaser.Text = "No chosen laser driver for connecting";
                // The designer gives Connect DialogResult.OK, so setting None keeps the dialog
                // open. Checks run in order, so only the first missing choice is reported.
                DialogResult = DialogResult.None;               
                return;
            }
                
            if (this.cbConnectAsHead.SelectedItem == null)
            {
                lbAddLaser.Text = "No chosen laser head for connecting";
                DialogResult = DialogResult.None;                
                return;
            }

            if (this.cbBaudRate.SelectedItem == null)
            {
                lbAddLaser.Text = "No chosen Baud Rate for connecting";
                DialogResult = DialogResult.None;                
                return;
            }

            if (this.cbCOMPort.SelectedItem == null)
            {
                lbAddLaser.Text = "No chosen COM port for connecting";
                DialogResult = DialogResult.None;                
                return;
            }

            // The selected index is cast straight to the enum, so the third driver item (index 2)
            // becomes the platform whose value is 2.
            Lasertype = new LaserType((LaserPlatform)Enum.Parse(typeof(LaserPlatform), ((LaserPlatform)cbConnectAsDriver.SelectedIndex).ToString()),
                                (LaserHead)Enum.Parse(typeof(LaserHead), ((LaserHead)cbConnectAsHead.SelectedIndex).ToString()));

            Baudrate = cbBaudRate.SelectedItem.ToString();

            Port = cbCOMPort.SelectedItem.ToString();
        }

        private void PortSettingsForm_Load(object sender, EventArgs e)
        {
           lbAddLaser.Text = "Select Port, Baud Rate and Laser Type";
        }
    }
}
