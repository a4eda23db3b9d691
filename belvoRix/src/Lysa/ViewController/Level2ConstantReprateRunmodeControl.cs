using System;
using System.Windows.Forms;

using static belvoRix.Infrastructure.Frequency;

namespace belvoRix.Lysa.ViewController
{
    /// <summary>
    /// Panel for the constant repetition rate run mode: a radio button that selects the mode and
    /// one setpoint editor bound to the mode's ReprateSetpoint.
    /// </summary>
    public class Level2ConstantReprateRunmodeControl : UserControl
    {
        private Model.ConstantReprateRunmode _runmode;
        private Infrastructure.Session _session;
        private Unit _frequencyUnit;
        private RadioButton _runmodeSelectRadioButton;
        private GuiExtensions.SetpointControl _reprateSetpointControl;

        private delegate void UpdateGuiDelegate(CommandPath commandContext);

        public Level2ConstantReprateRunmodeControl(Model.ConstantReprateRunmode runmode, Infrastructure.Session session, Unit frequencyUnit)
        {
            InitializeComponent();

            _runmode = runmode;
            _session = session;
            _frequencyUnit = frequencyUnit;

            // The property is named by a string, so a rename of ReprateSetpoint on the model has
            // to be matched here.
            _reprateSetpointControl.Bind(_runmode, "ReprateSetpoint", _frequencyUnit.ToString());

            _runmode.GetCommandResponseEventHandler += this.OnGetCommandResponse;
            _session.LoggedIn += this.OnLogIn;
            _session.LoggedOut += this.OnLogOut;
            this.Disposed += this.OnDisposed;

            // Runs the matching handler once, so the panel starts in the session's current state
            // instead of waiting for the next login or logout.
            if (session.IsLoggedIn)
            {
                this.OnLogIn(session);
            }
            else
            {
                this.OnLogOut(session);
            }
        }

        ~Level2ConstantReprateRunmodeControl()
        {
            _runmode.GetCommandResponseEventHandler -= this.OnGetCommandResponse;
            _session.LoggedIn -= this.OnLogIn;
            _session.LoggedOut -= this.OnLogOut;
        }

        /// <summary>
        /// Unsubscribing here stops the runmode and session from holding this control or calling
        /// into it after disposal.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            _runmode.GetCommandResponseEventHandler -= this.OnGetCommandResponse;
            _session.LoggedIn -= this.OnLogIn;
            _session.LoggedOut -= this.OnLogOut;
        }

        private void OnGetCommandResponse(CommandPath commandContext)
        {
            // Responses can arrive off the UI thread. BeginInvoke re-posts the call without
            // blocking the sender.
            if (this.InvokeRequired)
            {
                UpdateGuiDelegate d = new UpdateGuiDelegate(OnGetCommandResponse);
                this.BeginInvoke(d, commandContext);
            }
            else if (commandContext == CommandPath.settings__values)
            {
                this.UpdateSettingsInGui();
            }
        }

        private void UpdateSettingsInGui()
        {
            _runmodeSelectRadioButton.Checked = _runmode.Selected;
            _reprateSetpointControl.Update();
        }

        private void OnLogIn(Infrastructure.Session session)
        {
            this.UpdateSettingsInGui();
        }

        private void OnLogOut(Infrastructure.Session session)
        {
        }

        /// <summary>
        /// Click rather than CheckedChanged, so setting Checked in UpdateSettingsInGui never calls
        /// Select again.
        /// </summary>
        private void _runmodeSelectRadioButton_Click(object sender, EventArgs e)
        {
            _runmode.Select();
        }

        private void InitializeComponent()
        {
            this._runmodeSelectRadioButton = new System.Windows.Forms.RadioButton();
            this._reprateSetpointControl = new belvoRix.Lysa.GuiExtensions.SetpointControl();
            this.SuspendLayout();
            //
            // _runmodeSelectRadioButton
            //
            this._runmodeSelectRadioButton.AutoSize = true;
            this._runmodeSelectRadioButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._runmodeSelectRadioButton.Location = new System.Drawing.Point(0, 2);
            this._runmodeSelectRadioButton.Name = "_runmodeSelectRadioButton";
            this._runmodeSelectRadioButton.Size = new System.Drawing.Size(126, 19);
            this._runmodeSelectRadioButton.TabIndex = 12;
            this._runmodeSelectRadioButton.TabStop = true;
            this._runmodeSelectRadioButton.Text = "Constant Rep. Rate";
            this._runmodeSelectRadioButton.UseVisualStyleBackColor = true;
            this._runmodeSelectRadioButton.Click += new System.EventHandler(this._runmodeSelectRadioButton_Click);
            //
            // _reprateSetpointControl
            //
            this._reprateSetpointControl.Description = "X:";
            this._reprateSetpointControl.DescriptionEnabled = false;
            this._reprateSetpointControl.DescriptionWidth = 0;
            this._reprateSetpointControl.Location = new System.Drawing.Point(170, 0);
            this._reprateSetpointControl.MaximumSize = new System.Drawing.Size(0, 28);
            this._reprateSetpointControl.Name = "_reprateSetpointControl";
            this._reprateSetpointControl.Size = new System.Drawing.Size(76, 28);
            this._reprateSetpointControl.TabIndex = 18;
            this._reprateSetpointControl.ValueWidth = 50;
            //
            // Level2ConstantReprateRunmodeControl
            //
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._reprateSetpointControl);
            this.Controls.Add(this._runmodeSelectRadioButton);
            this.MinimumSize = new System.Drawing.Size(381, 25);
            this.Name = "Level2ConstantReprateRunmodeControl";
            this.Size = new System.Drawing.Size(381, 31);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
