/*
 * Shows a laser's four status LEDs and an optional interlock LED, driven by the laser's update
 * events. The constructor loads the lit and gray images. SetupWith, or the constructor that takes
 * a Laser, subscribes UpdateGui to the laser, and SetupWith also adjusts the layout for the laser
 * head. Each ReadAll response is moved to the UI thread and decoded by ParseLedBits. A shared
 * counter then toggles any blinking LEDs, and Dispose removes the event handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using belvoRix.Logic.Lasers.Support;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;

namespace belvoRix.GUI
{
	public partial class LedStatusControl : UserControl
	{
		/// <summary>
		/// Set by the Laser constructor or SetupWith; UpdateGui reads its LedBits and Dispose
		/// unsubscribes from it.
		/// </summary>
		private Laser laser;

		public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

		/// <summary>
		/// Set by ParseLedBits when an LED's 2-bit field is 2; UpdateGui then switches that LED
		/// between its lit and off image.
		/// </summary>
		private bool _led1Blinks = false;
		private bool _led2Blinks = false;
		private bool _led3Blinks = false;
		private bool _led4Blinks = false;
		/// <summary>
		/// Counts ReadAll updates, but only bit 1 is tested, so a blinking LED stays off for two
		/// updates and then lit for two.
		/// </summary>
		private int  _blinkTimer = 0;

		private Image _ledGray;
		private Image _ledGreen;
		private Image _ledOrange;
		private Image _ledRed;

		/// <summary>
		/// Lit image for each LED slot; the matching Off field is shown when the LED is off or in
		/// the dark blink phase.
		/// </summary>
		private Image _led1;
		private Image _led1Off;
		private Image _led2;
		private Image _led2Off;
		private Image _led3;
		private Image _led3Off;
		private Image _led4;
		private Image _led4Off;

		public LedStatusControl()
		{
			InitializeComponent();

			_ledGray = Properties.Resources.LedGray;
			_led1 = _ledGreen = Properties.Resources.LedGreen;
			_led2 = _led3 = _ledOrange = Properties.Resources.LedOrange;
			_led4 = _ledRed = Properties.Resources.LedRed;
			_led1Off = _ledGray;
			_led2Off = _ledGray;
			_led3Off = _ledGray;
			_led4Off = _ledGray;


			// The interlock LED gets no image here and stays empty until the first ReadAll is
			// parsed.
			ledPowerOn.Image = _led1Off;
			ledLaserOn.Image = _led2Off;
			ledLaserLock.Image = _led3Off;
			ledError.Image = _led4Off;
		}

		public LedStatusControl(Laser l)
			: this()
		{
			this.laser = l;

			if (this.laser != null)
			{
				this.laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(this.UpdateGui);
			}
		}

		public void SetupWith(Laser l)
		{
			this.laser = l;

			if (this.laser != null)
			{
				this.laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(this.UpdateGui);
				// These heads have no laser-lock LED, so it is hidden and Error moves up into its
				// slot, leaving no gap.
				if (this.laser.Head == LaserHead.Wolfpack || this.laser.Head == LaserHead.MDPL || this.laser.Head == LaserHead.DPL_08  || this.laser.Head == LaserHead.NLD_MM_785)
				{
					ledLaserLock.Visible = false;
					lblLaserLock.Visible = false;

					lblError.Location = lblLaserLock.Location;
					ledError.Location = ledLaserLock.Location;
				}

				if (this.laser.Head == LaserHead.Multiline)
				{
					lbInterlock.Visible = true;
					ledInterlock.Visible = true;
					// dx is the width spanned by the lock label and LED plus the label's
					// horizontal margin, so the interlock pair lands one column to the right at
					// the same height.
					int dx = Math.Max(lblLaserLock.Right, ledLaserLock.Right) - Math.Min(lblLaserLock.Left, ledLaserLock.Left) + lblLaserLock.Margin.Horizontal;
					ledInterlock.Location = new Point(ledLaserLock.Left + dx, ledLaserLock.Top);
					lbInterlock.Location = new Point(lblLaserLock.Left + dx, lblLaserLock.Top);
				}
			}
		}

		private void UpdateGui(object sender, LaserUpdatedEvent e)
		{
			// Check if we're on a different thread, if so - invoke this (the main) thread so we can safely update the GUI
			if (this.InvokeRequired)
			{
				// Re-enters UpdateGui on the UI thread with the same arguments, without making the
				// calling thread wait.
				UpdateSerialData dlg = new UpdateSerialData(UpdateGui);
				BeginInvoke(dlg, new object[] { sender, e });
			}
			else
			{
				// If this is a response to ReadAll - the only one we are using - then parse led byte and update corresponding GUI.
				if (e.CommandResponse.CommandId == CommandId.ReadAll)
				{
					// The LED state comes from laser.LedBits, not from the event arguments.
					ParseLedBits(laser.LedBits);

					// If any of the LEDs are blinking - display them according to the internal blink counter
					if ((_blinkTimer++ & 0x02) == 2)
					{
						if (_led1Blinks) ledPowerOn.Image = _led1;
						if (_led2Blinks) ledLaserOn.Image = _led2;
						if (_led3Blinks) ledLaserLock.Image = _led3;
						if (_led4Blinks) ledError.Image = _led4;
					}
					else
					{
						if (_led1Blinks) ledPowerOn.Image = _led1Off;
						if (_led2Blinks) ledLaserOn.Image = _led2Off;
						if (_led3Blinks) ledLaserLock.Image = _led3Off;
						if (_led4Blinks) ledError.Image = _led4Off;
					}
				}
			}
		}

		/// <summary>
		/// Parse the LED bits and update the LEDs accorrdingly.
		/// </summary>
		/// <param name="bits">Byte containing the data</param>
		private void ParseLedBits(int bits)
		{
			// Each LED takes two bits, lowest pair first: 0 is off, 1 is lit and 2 is blinking. A
			// value of 3 matches no case, so that LED keeps its previous state. The image of a
			// blinking LED is set afterwards by UpdateGui.
			switch (bits & 0x03)
			{
				case 0x00:
					_led1Blinks = false;
					ledPowerOn.Image = _led1Off;
					break;
				case 0x01:
					_led1Blinks = false;
					ledPowerOn.Image = _led1;
					break;
				case 0x02:
					_led1Blinks = true;
					break;
			}
			
			bits >>= 2;
			switch (bits & 0x03)
			{
				case 0x00:
					_led2Blinks = false;
					ledLaserOn.Image = _led2Off;
					break;
				case 0x01:
					_led2Blinks = false;
					ledLaserOn.Image = _led2;
					break;
				case 0x02:
					_led2Blinks = true;
					break;
			}
			
			bits >>= 2;
			switch (bits & 0x03)
			{
				case 0x00:
					_led3Blinks = false;
					ledLaserLock.Image = _led3Off;
					break;
				case 0x01:
					_led3Blinks = false;
					ledLaserLock.Image = _led3;
					break;
				case 0x02:
					_led3Blinks = true;
					break;
			}
			
			bits >>= 2;
			switch (bits & 0x03)
			{
				case 0x00:
					_led4Blinks = false;
					ledError.Image = _led4Off;
					break;
				case 0x01:
					_led4Blinks = false;
					ledError.Image = _led4;
					break;
				case 0x02:
					_led4Blinks = true;
					break;
			}
			bits >>= 2;
			// Bit 8 is the interlock: 0 shows red and 1 shows green. Example: 0x106 makes Power On
			// blink, lights Laser On, turns Lock and Error off and shows the interlock green.
			switch (bits & 0x01)
			{

				case 0x00:
					ledInterlock.Image = _ledRed;
					break;
				case 0x01:
					ledInterlock.Image = _ledGreen;
					break;

			}
		}


		protected void unsubscribeToEvents()
		{
			if (this.laser != null)
			{
				this.laser.LaserUpdatedEvent -= new EventHandler<LaserUpdatedEvent>(this.UpdateGui);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Removing the handler first stops later laser updates from reaching this disposed
			// control.
			this.unsubscribeToEvents();

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
