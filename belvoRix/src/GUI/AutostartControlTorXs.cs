/*
 * Mirrors a laser's autostart settings and state and sends the user's checkbox and button choices
 * back to the laser. SetupWith(Laser) subscribes to laser updates and SetupWith(Session) to login
 * changes; they can be called in either order, because the enable logic waits for a laser. Each
 * update is moved to the UI thread and then, by command id, moves the state list selection or
 * refreshes the checkboxes and buttons.
 */
using System;
using System.Windows.Forms;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix.GUI
{
  public partial class AutostartControlTorXs : UserControl, ISessionAware
  {
    public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

    private Laser _laser;
    private Session _session;

// ReSharper disable InconsistentNaming
    public AutostartControlTorXs()
// ReSharper restore InconsistentNaming
    {
      InitializeComponent();
      // Unhooks from the laser and session on dispose, so their events stop calling into this
      // control.
      Disposed += HandleDisposed;
    }

    private void HandleDisposed(object sender, EventArgs e)
    {
      if (_laser != null)
      {
        _laser.LaserUpdatedEvent -= UpdateGui;
      }

      if (_session != null)
      {
        _session.LoggedIn -= HandleLoginChangeEvent;
        _session.LoggedOut -= HandleLoginChangeEvent;
      }
    }

    ~AutostartControlTorXs()
    {
      if (DesignMode)
      {
        return;
      }
      if (_laser != null)
      {
        _laser.LaserUpdatedEvent -= UpdateGui;
      }

      if (_session != null)
      {
        _session.LoggedIn -= HandleLoginChangeEvent;
        _session.LoggedOut -= HandleLoginChangeEvent;
      }
    }


    #region ISessionAware Members

    public void SetupWith(Laser laser)
    {
      _laser = laser;
      // Subscribes before calling GetSetPoints, so any update raised by that call reaches
      // UpdateGui.
      _laser.LaserUpdatedEvent += UpdateGui;
      _laser.GetSetPoints();
      UpdateGuiAccordingToLoginState();
    }

    public void SetupWith(Session session)
    {
      _session = session;
      _session.LoggedIn += HandleLoginChangeEvent;
      _session.LoggedOut += HandleLoginChangeEvent;
      UpdateGuiAccordingToLoginState();
    }

    private void HandleLoginChangeEvent(Session session)
    {
      UpdateGuiAccordingToLoginState();
    }

    private void UpdateGuiAccordingToLoginState()
    {
      // Without a laser there is no AutoStart flag to read, so enabling waits for
      // SetupWith(Laser).
      if (_laser == null)
        return;

      // No session, or a logged-out one, counts as logged out and disables all three checkboxes.
      bool isLoggedIn = _session?.IsLoggedIn ?? false;

      cbAutoStart.Enabled = isLoggedIn;
      // Key switch and direct input exclude each other: each is enabled only with autostart on,
      // the other unchecked and a user logged in. With AutoStart true, direct input checked and a
      // user logged in, the key switch is disabled.
      cbKeySwitch.Enabled = (_laser.AutoStart && !cbDirectInput.Checked) && isLoggedIn;
      cbDirectInput.Enabled = (_laser.AutoStart && !cbKeySwitch.Checked) && isLoggedIn;
    }
    #endregion

    private void UpdateGui(object sender, LaserUpdatedEvent e)
    {
      // Updates can arrive on another thread; BeginInvoke posts the same call to the UI thread
      // without waiting.
      if (InvokeRequired)
      {
        UpdateSerialData update = UpdateGui;
        BeginInvoke(update, new object[] {sender, e});
      }
      else
      {
        bool isLoggedIn = _session?.IsLoggedIn ?? false;

        switch (e.CommandResponse.CommandId)
        {
          case CommandId.ReadAll:
            // State ids at or above the item count keep the current selection; with 8 items, id 3
            // selects Warm up and id 9 changes nothing.
            lbAutostartState.SelectedIndex = _laser.AutostartStateId < lbAutostartState.Items.Count
                                               ? _laser.AutostartStateId
                                               : lbAutostartState.SelectedIndex;
            break;
          case CommandId.ReadAllSetPoints:
            cbAutoStart.Checked = _laser.AutoStart;
            btnAbort.Enabled = _laser.AutoStart;
            btnRestart.Enabled = _laser.AutoStart;
            cbKeySwitch.Enabled = (_laser.AutoStart && !cbDirectInput.Checked) && isLoggedIn;
            cbKeySwitch.Checked = _laser.Cdrh;
            cbDirectInput.Enabled = (_laser.AutoStart && !cbKeySwitch.Checked) && isLoggedIn;
            cbDirectInput.Checked = _laser.DirectInput;
            // Item 2 is relabelled for the active start trigger; the key switch takes precedence
            // over direct input, and with neither checked it shows ---.
            if (cbKeySwitch.Checked)
            {
              lbAutostartState.Items[2] = "Waiting for Key";
            }
            else if (cbDirectInput.Checked)
            {
              lbAutostartState.Items[2] = "Waiting for 5V";
            }
            else
            {
              lbAutostartState.Items[2] = "---";
            }
            break;
          case CommandId.GetAutostartState:
            cbAutoStart.Checked = _laser.AutoStart;
            cbKeySwitch.Enabled = _laser.AutoStart && isLoggedIn;
            break;
        }
      }
    }

    /// <summary>
    /// A manual selection is reverted to the laser's reported state, so the list only displays
    /// state.
    /// </summary>
    private void lbAutostartState_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_laser != null && _laser.AutostartStateId < lbAutostartState.Items.Count)
      lbAutostartState.SelectedIndex = _laser.AutostartStateId;
    }

    /// <summary>
    /// Click fires after the checkbox toggles, so Checked holds the new choice; SetupWith(Laser)
    /// must run first.
    /// </summary>
    private void cbAutoStart_Click(object sender, EventArgs e)
    {
      if (cbAutoStart.Checked)
      {
        _laser.EnableAutoStart();
      }
      else
      {
        _laser.DisableAutoStart();
      }
    }

    private void cbKeySwitch_Click(object sender, EventArgs e)
    {
      if (cbKeySwitch.Checked)
      {
        _laser.EnableKeySwitch();
      }
      else
      {
        _laser.DisableKeySwitch();
      }
    }

    private void cbDirectInput_Click(object sender, EventArgs e)
    {
      if (cbDirectInput.Checked)
      {
        _laser.Enable5VDirectInputStart();
      }
      else
      {
        _laser.Disable5VDirectInputStart();
      }
    }

    private void btnAbort_Click(object sender, EventArgs e)
    {
      _laser.Abort();
    }

    private void btnRestart_Click(object sender, EventArgs e)
    {
      _laser.Restart();
    }
  }
}
