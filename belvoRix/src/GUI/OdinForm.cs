/*
 * Builds the form for one laser and its session. After designer setup, each child control is bound
 * to the session and the laser, and two voltage readouts are added. The measured-value and command
 * controls show only while logged in.
 */
using System.Windows.Forms;
using System.IO.Ports;

using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using System.Globalization;
using belvoRix.Infrastructure;

namespace belvoRix.GUI
{
	public partial class OdinForm : Level2BaseForm
	{
		public OdinForm(Logic.Lasers.Laser laser, belvoRix.Infrastructure.Session session )
			: base(laser, session)
		{
			this.InitializeComponent();

            // In the designer there is no laser or session to bind, so setup stops after the
            // layout.
            if (DesignMode) return;

			this.operationModesControl1.SetupWith(session);
			this.tecSettingsControl1.SetupWith(_session);
			this.autostartControl1.SetupWith(_session);

			this.tecSettingsControl1.SetupWith(laser);
			this.ledStatusControl1.SetupWith(laser);
			this.operationModesControl1.SetupWith(laser);
			this.wavelenghtControl1.SetupWith(laser);
			this.measuredControl1.SetupWith(laser);
			this.autostartControl1.SetupWith(laser);
			this.faultStatusControl1.SetupWith(laser);
			this.cmdControl1.SetupWith(laser);

			// Add value delegate so the MeasuredControl can update it self.
			measuredControl1.AddDelegate(0, 0, "Laser diode voltage", delegate() { return laser.LaserDiodeVoltage.ToString("0.00", new CultureInfo("en-US")) + " V"; });
			// Each delegate formats its reading with two decimals in the en-US culture, so the
			// decimal mark is a dot on any locale; for example, 1.5 becomes "1.50 V".
			measuredControl1.AddDelegate(1, 0, "Photo diode voltage", delegate() { return laser.PhotoDiodeVoltage.ToString("0.00", new CultureInfo("en-US")) + " V"; });
		}

		protected override void LoginState_Changed(Session session)
		{
			base.LoginState_Changed(session);

			// The base class updates its state first; these two controls are then hidden whenever
			// the session is logged out.
			this.measuredControl1.Visible = _session.IsLoggedIn;
            this.cmdControl1.Visible      = _session.IsLoggedIn;
		}
	}
}
