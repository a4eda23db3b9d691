/*
 * Shows power, laser-on and error LEDs for a laser. The parameterless constructor loads the images
 * and starts every LED gray. Laser updates drive UpdateGui on the UI thread: each update lights
 * the power LED, and ReadAll responses also set the other two.
 */
using System.Drawing;
using System.Windows.Forms;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;
using belvoRix.Properties;

namespace belvoRix.GUI
{
  public partial class LedStatusControlTorXs : UserControl
  {
    public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

    private Laser _laser;
    private Image _ledGray;
    private Image _ledGreen;
    private Image _ledOrange;
    private Image _ledRed;
    private Image _led1;
    private Image _led1Off;
    private Image _led2;
    private Image _led2Off;
    private Image _led4;
    private Image _led4Off;

    public LedStatusControlTorXs()
    {
      InitializeComponent();
      if (DesignMode)
      {
        return;
      }

      _ledGray = Resources.LedGray;

      // On colours are fixed: LED 1 is green, LED 2 orange and LED 4 red, and all three share the
      // gray image when off.
      _led1 = _ledGreen = Resources.LedGreen;
      _led2 = _ledOrange = Resources.LedOrange;
      _led4 = _ledRed = Resources.LedRed;

      _led1Off = _ledGray;
      _led2Off = _ledGray;
      _led4Off = _ledGray;

      pbLed1.Image = _led1Off;
      pbLed2.Image = _led2Off;
      pbLed4.Image = _led4Off;
    }

    /// <summary>
    /// Chains to the parameterless constructor, so the images are loaded before subscribing.
    /// </summary>
    public LedStatusControlTorXs(Laser l) : this()
    {
      if (DesignMode)
      {
        return;
      }

      _laser = l;
      if (_laser != null)
      {
        _laser.LaserUpdatedEvent += UpdateGui;
      }
    }

    public void SetupWith(Laser l)
    {
      // Drops the previous subscription first, so replacing the laser leaves one handler attached.
      unsubscribeToEvents();
      _laser = l;
      if (_laser != null)
      {
        _laser.LaserUpdatedEvent += UpdateGui;
      }
    }
    
    private void UpdateGui(object sender, LaserUpdatedEvent e)
    {
      if (InvokeRequired)
      {
        UpdateSerialData update = UpdateGui;
        BeginInvoke(update, new object[] {sender, e});
      }
      else
      {
        // Expects at least one TEC; only the first is checked for faults.
        var tecs = _laser.GetTecs();
        pbLed1.Image = _led1;

        if (e.CommandResponse.CommandId == CommandId.ReadAll)
        {
          ParseAutostartState(_laser.AutostartStateId);

          // Red when the first TEC faults or the laser fault value is above zero.
          if (tecs[0].Fault.IsFault || (_laser.LaserFault > 0))
          {
            pbLed4.Image = _led4;
          }
          else
          {
            pbLed4.Image = _led4Off;
          }
        }
      }
    }

    /// <summary>
    /// Values follow the order of the autostart state list; __count__ bounds the valid range.
    /// </summary>
    enum CustomAutostartState
    {
      off = 0,
      wait_tec = 1,
      wait_key = 2,
      warm_up = 3,
      completed = 4,
      fault = 5,
      aborted = 6,
      modulation = 7,
      __count__ = 8
    }

    private void ParseAutostartState(int stateId)
    {
      // Ids outside 0..7 leave the LED unchanged; 4 or 7 turn it orange, and 3 turns it gray.
      if (stateId >= 0 && stateId < (int) CustomAutostartState.__count__)
      {
        switch ((CustomAutostartState) stateId)
        {
          case CustomAutostartState.off:
          case CustomAutostartState.wait_tec:
          case CustomAutostartState.wait_key:
          case CustomAutostartState.warm_up:
          case CustomAutostartState.fault:
          case CustomAutostartState.aborted:
            pbLed2.Image = _led2Off;
            break;
          case CustomAutostartState.completed:
          case CustomAutostartState.modulation:
            pbLed2.Image = _led2;
            break;
          default:
            pbLed2.Image = _led2Off;
            break;
        }
      }
    }

    protected void unsubscribeToEvents()
    {
      if (_laser != null)
      {
        _laser.LaserUpdatedEvent -= UpdateGui;
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Unsubscribes first, so the laser stops calling into this control.
      unsubscribeToEvents();
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
