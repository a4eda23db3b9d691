/*
 * Drives a laser controller over a text command protocol: it registers the command mnemonics in a
 * dictionary, polls the device from a timer, and turns space-separated replies into TEC, current,
 * power, repetition-rate, mode and fault state held by the Laser base class. Read-all and
 * read-all-setpoints replies are split into tokens whose positions are fixed by the two offset
 * enums at the end, and each token goes to a base-class parser. A firmware-version reply arms a
 * one-shot flag, so the next idle timer tick asks for the ADC channel map and the TEC threshold,
 * and ProcessResponse stores those replies in fields guarded by valueLock. SaveCommand writes the
 * current settings to a text file of '%' comment lines and command lines that use the same
 * mnemonics as the dictionary.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Timers;
using System.Linq;

namespace belvoRix.Logic.Lasers
{
  /// <summary>
  /// Serves the TrigTor, Odin and Odin NB heads. Which repetition-rate and wavelength commands
  /// exist depends on Head.
  /// </summary>
  public class TrigTor : Laser
  {
    /// <summary>TEC positions, in the order of the enable bits in the settings flags.</summary>
    private enum TecIndex { Heatsink, Laser, XTal, WaterCooled, Ld }

    /// <summary>Autostart state ids of the read-all reply.</summary>
    private enum CommonAutostartStateId { OFF, WAIT_FOR_TEC_TEMP, WAIT_FOR_KEY, WARMUP, COMPLETED, FAULT, ABORTED }

    /// <summary>Operation mode ids of the read-all reply.</summary>
    private enum LaserModeOfOperation { CC, APC, CCL, BURST, EXTERN_TRIGG }

    #region Constants
    /// <summary>
    /// Number of ADC channel names. A gadch? reply is accepted only with exactly this many tokens,
    /// and SaveCommand writes this many entries after sadch.
    /// </summary>
    private readonly int numOfAdChannels = 8;
    #endregion

    #region Fields
    /// <summary>
    /// ADC channel names in device order. Filled by the constructor, replaced by a gadch? reply and
    /// read by SaveCommand.
    /// </summary>
    private string[] adChMap;
    /// <summary>
    /// One-shot request flag. ProcessResponse sets it on a firmware-version reply, and
    /// timerComm_Tick clears it when it sends the ADC-map and threshold queries.
    /// </summary>
    private bool getAdChMapEtc;

    /// <summary>
    /// Repetition-rate PID gains, taken from a glrpid? reply and written back as slrpid by
    /// SaveCommand.
    /// </summary>
    protected float ldRKp;
    protected float ldRKi;
    #endregion

    #region Public virtual methods
    #endregion

    #region Public properties
    /// <summary>
    /// Gives "Odin NB" only when Head is OdinNb. Every other head, including TrigTor, gets an empty
    /// string.
    /// </summary>
    public override string CommercialName
    {
      get
      {
        if (Head == LaserHead.OdinNb)
        {
          return "Odin NB";
        }
        return "";
      }
    }

    #region Thread safe properties
    /// <summary>
    /// Reads and writes go through valueLock because the timer path replaces the array while
    /// SaveCommand reads it. Only the reference is guarded, not the array's elements.
    /// </summary>
    private string[] AdChMap
    {
      get { lock (valueLock) { return adChMap; } }
      set { lock (valueLock) { adChMap = value; } }
    }

    /// <summary>
    /// Guarded by valueLock because ProcessResponse sets the flag and timerComm_Tick reads and
    /// clears it.
    /// </summary>
    private bool GetAdChMapEtc
    {
      get { lock (valueLock) { return getAdChMapEtc; } }
      set { lock (valueLock) { getAdChMapEtc = value; } }
    }

    private int NumOfAdChannels
    {
      get { lock (valueLock) { return numOfAdChannels; } }
    }

    /// <summary>
    /// The setter is protected, so outside callers only read it.
    /// ParseGetLaserRepetitionRatePidResponse writes the field directly while it already holds
    /// valueLock.
    /// </summary>
    public float LdRKi
    {
      get { lock (valueLock) { return ldRKi; } }
      protected set { lock (valueLock) { ldRKi = value; } }
    }

    public float LdRKp
    {
      get { lock (valueLock) { return ldRKp; } }
      protected set { lock (valueLock) { ldRKp = value; } }
    }
    #endregion
    #endregion

    #region Constructor
    /// <summary>
    /// The value 5 is passed to the base constructor together with the laser type. The TecIndex
    /// values 0 to 4 and the five-token TEC blocks in both offset enums index the tecs array that
    /// the base class provides.
    /// </summary>
    public TrigTor(LaserType laserType)
      :
      base(laserType, 5)
    {
      // Each slot starts as an empty string, so SaveCommand can write a sadch line with blank
      // entries before any gadch? reply has arrived.
      AdChMap = new string[NumOfAdChannels];
      for (int i = 0; i < NumOfAdChannels; i++)
      {
        AdChMap[i] = "";
      }

      // TrigTor does not have current setting commands.
      IsMilliAmpere = false;

      // Marks the TEC at the Ld position as the laser-diode TEC. TecIndex.Ld is 4, the fifth
      // enable bit in the settings flags.
      tecs[(int)TecIndex.Ld].IsLD = true;

      // Links each autostart id the device reports to a base-class stereotype.
      // ParseReadAllResponse stores the raw id in AutostartStateId, and these mappings let the
      // base class interpret ids 0 to 6. An id outside that range has no mapping here.
      MapAutostartStateToStereotype((int)CommonAutostartStateId.OFF, AutostartStateStereotype.off);
      MapAutostartStateToStereotype((int)CommonAutostartStateId.WAIT_FOR_TEC_TEMP, AutostartStateStereotype.wait_tec);
      MapAutostartStateToStereotype((int)CommonAutostartStateId.WAIT_FOR_KEY, AutostartStateStereotype.wait_key);
      MapAutostartStateToStereotype((int)CommonAutostartStateId.WARMUP, AutostartStateStereotype.warmup);
      MapAutostartStateToStereotype((int)CommonAutostartStateId.COMPLETED, AutostartStateStereotype.completed);
      MapAutostartStateToStereotype((int)CommonAutostartStateId.FAULT, AutostartStateStereotype.fault);
      MapAutostartStateToStereotype((int)CommonAutostartStateId.ABORTED, AutostartStateStereotype.aborted);
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Takes a "Kp Ki" reply, for example "0.5 0.02", which gives ldRKp 0.5 and ldRKi 0.02. A reply
    /// with any other number of space-separated tokens, including one with a trailing space, is
    /// ignored, and the previous gains stay.
    /// </summary>
    protected void ParseGetLaserRepetitionRatePidResponse(string resp)
    {
      if (resp.Split(' ').Length == 2)
      {
        string[] values = resp.Split(' ');
        // Both gains are written inside one lock acquisition, so no other holder of valueLock sees
        // a half-updated pair. A reader that uses the two separate properties can still see values
        // from two different replies.
        lock (valueLock)
        {
          float val;
          ParseFloatResponse(values[0], out val, 0);
          ldRKp = (float)val;
          ParseFloatResponse(values[1], out val, 0);
          ldRKi = (float)val;
        }
      }
    }
    #endregion

    #region Internal methods
    /// <summary>
    /// Handles the polled read-all reply. It must have exactly 24 space-separated tokens, and any
    /// other count leaves all state unchanged. Token positions come from ReadAllOffset. TEC values
    /// are read at a base offset plus the TEC index, so the first TEC's drive is token 5 and the
    /// third TEC's drive is token 7.
    /// </summary>
    protected override void ParseReadAllResponse(string resp)
    {
      string[] parts = resp.Split(' ');

      if (parts.Length == 24)
      {
        // TEC temps
        for (int i = 0; i < tecs.Length; i++)
        {
          // Temperatures are read from token 0 onward, one token per TEC, in the same order as the
          // tecs array.
          ParseReadTempResponse(parts[(int)ReadAllOffset.TEC_TEMP + i], i);
        }

        // TEC drives
        for (int i = 0; i < tecs.Length; i++)
        {
          ParseReadDriveResponse(parts[(int)ReadAllOffset.TEC_DRIVE + i], i);
        }

        // Laser current
        ParseReadLaserCurrentResponse(parts[(int)ReadAllOffset.LASER_CURRENT]);

        // Laser power
        ParseReadLaserPowerResponse(parts[(int)ReadAllOffset.LASER_POWER]);

        // Laser diode voltage
        ParseReadLaserDiodeVoltageResponse(parts[(int)ReadAllOffset.LASER_DIODE_V]);

        // Photo diode voltage
        ParseReadPhotoDiodeVoltageResponse(parts[(int)ReadAllOffset.LASER_PDIODE_V]);

        // Laser repitition rate
        ParseReadLaserRepetitionRateResponse(parts[(int)ReadAllOffset.LASER_REPETITION_RATE]);

        // Led bits
        int ledBits;
        // If the token does not parse, LedBits keeps its previous value, and the Shining test
        // below then uses that older value.
        if (int.TryParse(parts[(int)ReadAllOffset.LED_BITS], out ledBits))
        {
          LedBits = ledBits;
        }
        // Bits 2 and 3 of LedBits select the emission state. For example, LedBits 0x04 gives 1, so
        // Shining is true, and 0x00 or 0x03 gives 0, so Shining is false. The values 2 and 3, as
        // from 0x08 or 0x0C, match no case and leave Shining unchanged.
        switch ((LedBits >> 2) & 0x03)
        {
          case 0:
            Shining = false;
            break;
          case 1:
            Shining = true;
            break;
        }

        int autostartMode;
        // Stores the raw autostart id. The constructor's mappings turn it into a stereotype. A
        // token that does not parse keeps the previous id.
        if (int.TryParse(parts[(int)ReadAllOffset.AUTOSTART_MODE], out autostartMode))
        {
          AutostartStateId = (int)autostartMode;
        }

        // Mode of operation.
        ParseGetOperationModeResonse(parts[(int)ReadAllOffset.LASER_OP_MODE]);

        // TEC / Laser status individual faults and flags
        // 16 bits --> 4 faults (4 bits each), 5 running flags (1 bit each)
        int tecLaserStatusWord;
        // The word is decoded from its low end. Each TEC takes one 4-bit fault code in tecs order,
        // then one 4-bit laser fault code follows, then one running bit per TEC. For example, a
        // word of 0x21 gives the first TEC fault code 1 and the second fault code 2.
        if (int.TryParse(parts[(int)ReadAllOffset.TEC_LASER_FAULT], out tecLaserStatusWord))
        {
          // The fault codes and running flags of all TECs are updated under tecs.SyncRoot, so
          // anyone else who locks SyncRoot sees them change together. If the word does not parse,
          // none of them change.
          lock (tecs.SyncRoot)
          {
            // First 4 * 4 bits
            for (int i = 0; i < tecs.Length; i++)
            {
              int faultCode = tecLaserStatusWord & 0x0f;
              tecs[i].Fault = TecFaultFromCode(faultCode);
              // The shift moves the next TEC's nibble into the low 4 bits. After the loop, the
              // laser fault nibble sits in the low bits.
              tecLaserStatusWord >>= 4;
            }

            int laserFaultStatus = tecLaserStatusWord & 0x0f;
            LaserFault = laserFaultStatus;

            tecLaserStatusWord >>= 4;

            // Last 5 * 1 bits
            for (int i = 0; i < tecs.Length; i++)
            {
              // After the second shift, bit i of the remaining word is the running flag of TEC i.
              // With n TECs, that is bit 4n+4+i of the original word.
              tecs[i].Running = (tecLaserStatusWord & (1 << i)) != 0;
            }
          }
        }
      }
    }

    /// <summary>
    /// Handles the read-all-setpoints reply. It must have exactly 33 tokens, indexed 0 to 32 by
    /// ReadAllSetPointsOffset. Any other count is ignored entirely.
    /// </summary>
    protected override void ParseReadAllSetPointsResponse(string resp)
    {
      string[] parts = resp.Split(' ');

      if (parts.Length == 33)
      {
        // TEC temps
        for (int i = 0; i < tecs.Length; i++)
        {
          ParseGetTempResponse(parts[(int)ReadAllSetPointsOffset.TEC_TEMP_SETPOINT + i], i);
        }

        // Flag bits.
        int flagBits;
        // The parse result is not checked. An unparsable token leaves flagBits at 0, so every TEC
        // enable, AutoStart, Cdrh and DirectInput below becomes false.
        int.TryParse(parts[(int)ReadAllSetPointsOffset.FLAGS], out flagBits);

        lock (tecs.SyncRoot)
        {
          // Bits 0 to 4 enable the TECs in TecIndex order. For example, flagBits 0x13 enables
          // Heatsink, Laser and Ld and disables XTal and WaterCooled.
          tecs[(int)TecIndex.Heatsink].Enabled = ((flagBits & 0x01) != 0);
          tecs[(int)TecIndex.Laser].Enabled = ((flagBits & 0x02) != 0);
          tecs[(int)TecIndex.XTal].Enabled = ((flagBits & 0x04) != 0);
          tecs[(int)TecIndex.WaterCooled].Enabled = ((flagBits & 0x08) != 0);
          tecs[(int)TecIndex.Ld].Enabled = ((flagBits & 0x10) != 0);
        }

        // Bits 5, 6 and 7 carry the autostart, key-switch (CDRH) and 5V direct-input states.
        // SaveCommand writes these back as ea/da, eks/dks and e5vdis/d5vdis.
        AutoStart = ((flagBits & 0x20) != 0);
        Cdrh = ((flagBits & 0x40) != 0);
        DirectInput = ((flagBits & 0x80) != 0);

        for (int i = 0; i < tecs.Length; i++)
        {
          // Each TEC has three consecutive PID tokens, and the parser receives the whole array and
          // a start index. TEC 0 starts at token 6 and TEC 2 at token 12, so tokens 6 through 20
          // cover five TECs and LASER_CURRENT_SETPOINT follows at 21.
          ParseGetPidResponse(parts, (int)ReadAllSetPointsOffset.TEC_PID + i * 3, i);
        }

        // The remaining setpoints each come from one token at a fixed offset. High current is at
        // token 27, before low current at 28, even though low is parsed first here.
        ParseGetLaserCurrentResponse(parts[(int)ReadAllSetPointsOffset.LASER_CURRENT_SETPOINT]);
        ParseGetLaserPowerResponse(parts[(int)ReadAllSetPointsOffset.LASER_POWER_SETPOINT]);
        ParseGetWarmUpCurrentResponse(parts[(int)ReadAllSetPointsOffset.LASER_WARMUP_CURR]);
        ParseGetWarmUpTimeResponse(parts[(int)ReadAllSetPointsOffset.LASER_WARMUP_DELAY]);
        ParseGetDeltaTempResponse(parts[(int)ReadAllSetPointsOffset.TEC_DELTA]);
        ParseGetLaserRepetitionRateResponse(parts[(int)ReadAllSetPointsOffset.LASER_REP_RATE_SETPOINT]);
        ParseGetLowLaserCurrentResponse(parts[(int)ReadAllSetPointsOffset.LASER_LOW_CURRENT]);
        ParseGetHighLaserCurrentResponse(parts[(int)ReadAllSetPointsOffset.LASER_HIGH_CURRENT]);
        ParseGetNumberOfTicksLaserOnResponse(parts[(int)ReadAllSetPointsOffset.LASER_BURST_TIME_ON]);
        ParseGetNumberOfTicksLaserOffResponse(parts[(int)ReadAllSetPointsOffset.LASER_BURST_TIME_OFF]);
        ParseGetCurrentBaseLevelResponse(parts[(int)ReadAllSetPointsOffset.LASER_SS_CURRENT_BASE]);
        ParseGetPulseCurrentResponse(parts[(int)ReadAllSetPointsOffset.LASER_SS_CURRENT_PULSE]);
      }
    }

    /// <summary>
    /// Maps the mode id to exactly one true flag among the five mode properties. An unparsable
    /// reply leaves operationMode at 0 and so selects CC. An id above 4 matches no case and leaves
    /// all five flags unchanged.
    /// </summary>
    public override void ParseGetOperationModeResonse(string resp)
    {
      int operationMode;
      int.TryParse(resp, out operationMode);
      switch (operationMode)
      {
        case (int)LaserModeOfOperation.CC:
          ConstantCurrent = true;
          ConstantPower = false;
          ConstantRepetitionRate = false;
          BurstMode = false;
          ExternalTriggerMode = false;
          break;
        case (int)LaserModeOfOperation.APC:
          ConstantCurrent = false;
          ConstantPower = true;
          ConstantRepetitionRate = false;
          BurstMode = false;
          ExternalTriggerMode = false;
          break;
        case (int)LaserModeOfOperation.CCL:
          ConstantCurrent = false;
          ConstantPower = false;
          ConstantRepetitionRate = true;
          BurstMode = false;
          ExternalTriggerMode = false;
          break;
        case (int)LaserModeOfOperation.BURST:
          ConstantCurrent = false;
          ConstantPower = false;
          ConstantRepetitionRate = false;
          BurstMode = true;
          ExternalTriggerMode = false;
          break;
        case (int)LaserModeOfOperation.EXTERN_TRIGG:
          ConstantCurrent = false;
          ConstantPower = false;
          ConstantRepetitionRate = false;
          BurstMode = false;
          ExternalTriggerMode = true;
          break;
      }
    }
    #endregion

    #region Private methods
    /// <summary>
    /// The base class handles the reply first. The cases below then add this laser's own handling
    /// for a few command ids.
    /// </summary>
    protected override void ProcessResponse(CommandResponse resp)
    {
      base.ProcessResponse(resp);

      switch (resp.CommandId)
      {
        case CommandId.GetFirmwareVersion:
          // Asks for the ADC map and TEC threshold on the next idle tick, not here, so those
          // queries are sent only once the serial queue is empty.
          GetAdChMapEtc = true;
          break;

        case CommandId.GetAdChannels:
          // The reply replaces the channel map only when it splits into exactly NumOfAdChannels
          // tokens. Otherwise the previous map, which starts as all empty strings, is kept.
          if (resp.Resp.Split(' ').Length == NumOfAdChannels)
          {
            AdChMap = resp.Resp.Split(' ');
          }
          break;

        case CommandId.GetTecLdThreshold:
          // TecLdCalibrated is true unless the gt4th? reply contains this literal text anywhere.
          // The test matches a substring, not the whole value.
          TecLdCalibrated = !resp.Resp.Contains("22620");
          break;

        case CommandId.GetLaserRepetitionRatePid:
          ParseGetLaserRepetitionRatePidResponse(resp.Resp);
          break;
      }
    }

    /// <summary>
    /// New commands are queued only when the serial handler has no pending responses. The base tick
    /// is also called only then, so a busy queue skips this whole tick.
    /// </summary>
    protected override void timerComm_Tick(object sender, EventArgs e)
    {
      if (timerComm.Enabled)
      {
        // Check that we have processed all response from previous command(s).
        if (serialHandler.QueueSize == 0)
        {
          // While GetValues is true, these queries are queued on every idle tick. The
          // repetition-rate queries are sent only for the heads whose dictionary registers gmlf?
          // and glrpid?.
          if (GetValues)
          {
            SendCommand(CommandId.GetTec1MaxDrive, "");
            SendCommand(CommandId.GetTec2MaxDrive, "");
            SendCommand(CommandId.GetTec3MaxDrive, "");
            SendCommand(CommandId.GetTec4MaxDrive, "");
            SendCommand(CommandId.GetTec5MaxDrive, "");
            SendCommand(CommandId.GetCalibrateLdCurr, "");
            if (Head == LaserHead.Odin || Head == LaserHead.OdinNb || Head == LaserHead.TrigTor || Head == LaserHead.Unknown)
            {
              SendCommand(CommandId.GetMaxLaserRepetitionRate, "");
              SendCommand(CommandId.GetLaserRepetitionRatePid, "");
            }
            SendCommand(CommandId.GetLaserModel, "");
          }

          if (GetAdChMapEtc)
          {
            // Cleared before sending, so the two queries go out once for each firmware-version
            // reply.
            GetAdChMapEtc = false;

            SendCommand(CommandId.GetAdChannels, "");
            SendCommand(CommandId.GetTecLdThreshold, "");
          }
          base.timerComm_Tick(sender, e);
        }
      }
    }

    /// <summary>
    /// The base commands are registered first. The entries added here then complete the lookup
    /// table that SendCommand and SaveCommand rely on.
    /// </summary>
    protected override void BuildDictionary()
    {
      base.BuildDictionary();

      ///////////////////////////////////////////
      // TEC Control
      cmdDict.Add(CommandId.GetPidForTec1, new CommandInfo("gpidtec1?", "Get PID parameters for TEC1.", true, true));
      cmdDict.Add(CommandId.GetPidForTec2, new CommandInfo("gpidtec2?", "Get PID parameters for TEC2.", true, true));
      cmdDict.Add(CommandId.GetPidForTec3, new CommandInfo("gpidtec3?", "Get PID parameters for TEC3.", true, true));
      cmdDict.Add(CommandId.GetPidForTec4, new CommandInfo("gpidtec4?", "Get PID parameters for TEC4.", true, true));
      cmdDict.Add(CommandId.GetPidForTec5, new CommandInfo("gpidtec5?", "Get PID parameters for TEC5.", true, true));

      cmdDict.Add(CommandId.SetPidForTec1, new CommandInfo("spidtec1", "Set PID parameters for TEC1.", true, true));
      cmdDict.Add(CommandId.SetPidForTec2, new CommandInfo("spidtec2", "Set PID parameters for TEC2.", true, true));
      cmdDict.Add(CommandId.SetPidForTec3, new CommandInfo("spidtec3", "Set PID parameters for TEC3.", true, true));
      cmdDict.Add(CommandId.SetPidForTec4, new CommandInfo("spidtec4", "Set PID parameters for TEC4.", true, true));
      cmdDict.Add(CommandId.SetPidForTec5, new CommandInfo("spidtec5", "Set PID parameters for TEC5.", true, true));

      cmdDict.Add(CommandId.SetTec1Temperature, new CommandInfo("stec1t", "Set TEC1 temperature.", true, true, true));
      cmdDict.Add(CommandId.SetTec2Temperature, new CommandInfo("stec2t", "Set TEC2 temperature.", true, true, true));
      cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3t", "Set TEC3 temperature.", true, true, true));
      cmdDict.Add(CommandId.SetTec4Temperature, new CommandInfo("stec4t", "Set TEC4 temperature.", true, true, true));
      cmdDict.Add(CommandId.SetTec5Temperature, new CommandInfo("stec5t", "Set TEC5 temperature.", true, true, true));

      cmdDict.Add(CommandId.GetTec1Temperature, new CommandInfo("gtec1t?", "Get TEC1 temperature.", true, true));
      cmdDict.Add(CommandId.GetTec2Temperature, new CommandInfo("gtec2t?", "Get TEC2 temperature.", true, true));
      cmdDict.Add(CommandId.GetTec3Temperature, new CommandInfo("gtec3t?", "Get TEC3 temperature.", true, true));
      cmdDict.Add(CommandId.GetTec4Temperature, new CommandInfo("gtec4t?", "Get TEC4 temperature.", true, true));
      cmdDict.Add(CommandId.GetTec5Temperature, new CommandInfo("gtec5t?", "Get TEC5 temperature.", true, true));

      cmdDict.Add(CommandId.ReadTec1Temperature, new CommandInfo("rtec1t?", "Read TEC1 temperature.", true, true));
      cmdDict.Add(CommandId.ReadTec2Temperature, new CommandInfo("rtec2t?", "Read TEC2 temperature.", true, true));
      cmdDict.Add(CommandId.ReadTec3Temperature, new CommandInfo("rtec3t?", "Read TEC3 temperature.", true, true));
      cmdDict.Add(CommandId.ReadTec4Temperature, new CommandInfo("rtec4t?", "Read TEC4 temperature.", true, true));
      cmdDict.Add(CommandId.ReadTec5Temperature, new CommandInfo("rtec5t?", "Read TEC5 temperature.", true, true));

      cmdDict.Add(CommandId.DisableTec1, new CommandInfo("dtec1", "Disable TEC1.", true, true, true));
      cmdDict.Add(CommandId.DisableTec2, new CommandInfo("dtec2", "Disable TEC2.", true, true, true));
      cmdDict.Add(CommandId.DisableTec3, new CommandInfo("dtec3", "Disable TEC3.", true, true, true));
      cmdDict.Add(CommandId.DisableTec4, new CommandInfo("dtec4", "Disable TEC4.", true, true, true));
      cmdDict.Add(CommandId.DisableTec5, new CommandInfo("dtec5", "Disable TEC5.", true, true, true));

      cmdDict.Add(CommandId.EnableTec1, new CommandInfo("etec1", "Enable TEC1.", true, true, true));
      cmdDict.Add(CommandId.EnableTec2, new CommandInfo("etec2", "Enable TEC2.", true, true, true));
      cmdDict.Add(CommandId.EnableTec3, new CommandInfo("etec3", "Enable TEC3.", true, true, true));
      cmdDict.Add(CommandId.EnableTec4, new CommandInfo("etec4", "Enable TEC4.", true, true, true));
      cmdDict.Add(CommandId.EnableTec5, new CommandInfo("etec5", "Enable TEC5.", true, true, true));

      cmdDict.Add(CommandId.GetTec1EnabledState, new CommandInfo("gtec1es?", "Get TEC1 enable state.", true, true));
      cmdDict.Add(CommandId.GetTec2EnabledState, new CommandInfo("gtec2es?", "Get TEC2 enable state.", true, true));
      cmdDict.Add(CommandId.GetTec3EnabledState, new CommandInfo("gtec3es?", "Get TEC3 enable state.", true, true));
      cmdDict.Add(CommandId.GetTec4EnabledState, new CommandInfo("gtec4es?", "Get TEC4 enable state.", true, true));
      cmdDict.Add(CommandId.GetTec5EnabledState, new CommandInfo("gtec5es?", "Get TEC5 enable state.", true, true));

      cmdDict.Add(CommandId.RunTec1, new CommandInfo("rtec1", "Run TEC1.", true, true, true));
      cmdDict.Add(CommandId.RunTec2, new CommandInfo("rtec2", "Run TEC2.", true, true, true));
      cmdDict.Add(CommandId.RunTec3, new CommandInfo("rtec3", "Run TEC3.", true, true, true));
      cmdDict.Add(CommandId.RunTec4, new CommandInfo("rtec4", "Run TEC4.", true, true, true));
      cmdDict.Add(CommandId.RunTec5, new CommandInfo("rtec5", "Run TEC5.", true, true, true));

      cmdDict.Add(CommandId.StopTec1, new CommandInfo("stec1", "Stop TEC1.", true, true, true));
      cmdDict.Add(CommandId.StopTec2, new CommandInfo("stec2", "Stop TEC2.", true, true, true));
      cmdDict.Add(CommandId.StopTec3, new CommandInfo("stec3", "Stop TEC3.", true, true, true));
      cmdDict.Add(CommandId.StopTec4, new CommandInfo("stec4", "Stop TEC4.", true, true, true));
      cmdDict.Add(CommandId.StopTec5, new CommandInfo("stec5", "Stop TEC5.", true, true, true));

      // These three run/stop entries use device mnemonics that do not follow the TEC-number
      // pattern of the neighbouring entries.
      cmdDict.Add(CommandId.RunStopTec2, new CommandInfo("xten", "Run/Stop TEC2.", false, true));
      cmdDict.Add(CommandId.RunStopTec3, new CommandInfo("t2en", "Run/Stop TEC3.", false, true));
      cmdDict.Add(CommandId.RunStopTec4, new CommandInfo("lten", "Run/Stop TEC4.", false, true));

      cmdDict.Add(CommandId.GetTec1RunState, new CommandInfo("gtec1rs?", "Get TEC1 run state.", true, true));
      cmdDict.Add(CommandId.GetTec2RunState, new CommandInfo("gtec2rs?", "Get TEC2 run state.", true, true));
      cmdDict.Add(CommandId.GetTec3RunState, new CommandInfo("gtec3rs?", "Get TEC3 run state.", true, true));
      cmdDict.Add(CommandId.GetTec4RunState, new CommandInfo("gtec4rs?", "Get TEC4 run state.", true, true));
      cmdDict.Add(CommandId.GetTec5RunState, new CommandInfo("gtec5rs?", "Get TEC5 run state.", true, true));

      cmdDict.Add(CommandId.ReadTec1Drive, new CommandInfo("rtec1drv?", "Read TEC1 drive %.", true, true));
      cmdDict.Add(CommandId.ReadTec2Drive, new CommandInfo("rtec2drv?", "Read TEC2 drive %.", true, true));
      cmdDict.Add(CommandId.ReadTec3Drive, new CommandInfo("rtec3drv?", "Read TEC3 drive %.", true, true));
      cmdDict.Add(CommandId.ReadTec4Drive, new CommandInfo("rtec4drv?", "Read TEC4 drive %.", true, true));
      cmdDict.Add(CommandId.ReadTec5Drive, new CommandInfo("rtec5drv?", "Read TEC5 drive %.", true, true));

      // The st1md to st5md and stec1t to stec5t mnemonics match the lines SaveCommand builds from
      // the TEC index plus one.
      cmdDict.Add(CommandId.SetTec1MaxDrive, new CommandInfo("st1md", "Set TEC1 max drive (0-100%).", true, true, true));
      cmdDict.Add(CommandId.SetTec2MaxDrive, new CommandInfo("st2md", "Set TEC2 max drive (0-100%).", true, true, true));
      cmdDict.Add(CommandId.SetTec3MaxDrive, new CommandInfo("st3md", "Set TEC3 max drive (0-100%).", true, true, true));
      cmdDict.Add(CommandId.SetTec4MaxDrive, new CommandInfo("st4md", "Set TEC4 max drive (0-100%).", true, true, true));
      cmdDict.Add(CommandId.SetTec5MaxDrive, new CommandInfo("st5md", "Set TEC5 max drive (0-100%).", true, true, true));
      
      cmdDict.Add(CommandId.GetTec1MaxDrive, new CommandInfo("gt1md?", "Get TEC1 max drive.", true, true));
      cmdDict.Add(CommandId.GetTec2MaxDrive, new CommandInfo("gt2md?", "Get TEC2 max drive.", true, true));
      cmdDict.Add(CommandId.GetTec3MaxDrive, new CommandInfo("gt3md?", "Get TEC3 max drive.", true, true));
      cmdDict.Add(CommandId.GetTec4MaxDrive, new CommandInfo("gt4md?", "Get TEC4 max drive.", true, true));
      cmdDict.Add(CommandId.GetTec5MaxDrive, new CommandInfo("gt5md?", "Get TEC5 max drive.", true, true));

      cmdDict.Add(CommandId.SetAdChannels, new CommandInfo("sadch", "Set ADC Channel Mapping.", true, true));
      cmdDict.Add(CommandId.GetAdChannels, new CommandInfo("gadch?", "Get ADC Channel Mapping.", true, true));

      // The threshold commands refer to TEC 4 in their text. GetTecLdThreshold is the one
      // timerComm_Tick sends after a firmware-version reply, and ProcessResponse checks its reply.
      cmdDict.Add(CommandId.EnableTeclLdThresholdCalibration, new CommandInfo("et4thc", "Enable TEC 4 Threshold Calibration.", true, true));
      cmdDict.Add(CommandId.ReadTecLdThreshold, new CommandInfo("rt4th?", "Read (just calibrated) TEC 4 Threshold.", true, true));
      cmdDict.Add(CommandId.SetTecLdThreshold, new CommandInfo("st4th", "Set TEC 4 Threshold.", true, true));
      cmdDict.Add(CommandId.GetTecLdThreshold, new CommandInfo("gt4th?", "Get TEC 4 Threshold.", true, true));
      cmdDict.Add(CommandId.GetTecLdDefaultThreshold, new CommandInfo("gt4dth?", "Get TEC 4 Default Threshold.", true, true));
      
      cmdDict.Add(CommandId.WriteFactoryDefaultLaserInfo, new CommandInfo("@wfdli", "Write factory default laser info.", true, true));
      ///////////////////////////////////////////
      // User Input Control
      cmdDict.Add(CommandId.Disable5VDirectInputStart, new CommandInfo("d5vdis", "Disable 5V direct input start.", true, true, true));
      cmdDict.Add(CommandId.Enable5VDirectInputStart, new CommandInfo("e5vdis", "Enable 5V direct input start.", true, true, true));

      cmdDict.Add(CommandId.EnableDisableDirectInput, new CommandInfo("@cobasdr", "Enable/disable direct control.", false, false));

      cmdDict.Add(CommandId.GetDirectInputEnableState, new CommandInfo("gdies?", "Get direct input enable state.", true, true));
      cmdDict.Add(CommandId.GetDirectInputEnableState2, new CommandInfo("@cobasdr?", "Get direct input enable state.", false, false));

      cmdDict.Add(CommandId.SetWarmUpDelay, new CommandInfo("swud", "Set warm up delay.", true, true));

      cmdDict.Add(CommandId.GetWarmUpDelay, new CommandInfo("gwud?", "Get warm up delay.", true, true));

      cmdDict.Add(CommandId.SetAutostartWarmUpCurrent, new CommandInfo("sawuc", "Set autostart warm up current.", true, true));

      cmdDict.Add(CommandId.GetAutostartWarmUpCurrent, new CommandInfo("gawuc?", "Get autostart warm up current.", true, true));

      cmdDict.Add(CommandId.SetAutostartFinalCurrent, new CommandInfo("safc", "Set autostart final up current.", true, true));

      cmdDict.Add(CommandId.GetAutostartFinalCurrent, new CommandInfo("gafc?", "Get autostart final current.", true, true));

      ///////////////////////////////////////////
      // Laser Control
      cmdDict.Add(CommandId.ReadLaserDiodeVoltage, new CommandInfo("rldv?", "Read laser diode voltage.", true, true));

      cmdDict.Add(CommandId.ReadRmsVoltage, new CommandInfo("rrv?", "Read RMS voltage.", true, true));
      cmdDict.Add(CommandId.ReadRmsPercent, new CommandInfo("rrp?", "Read RMS percent.", true, true));

      cmdDict.Add(CommandId.ReadNeVolt, new CommandInfo("rnev?", "Read noise eater monitor voltage.", true, true));

      cmdDict.Add(CommandId.EnableS3, new CommandInfo("es3", "Enable S3 algorithm.", true, true));
      cmdDict.Add(CommandId.DisableS3, new CommandInfo("ds3", "Disable S3 algorithm.", true, true));
      cmdDict.Add(CommandId.GetS3, new CommandInfo("gs3?", "Get S3 enabled status.", true, true));

      cmdDict.Add(CommandId.TestCmd, new CommandInfo("test", "Test command.", true, true));
      cmdDict.Add(CommandId.GetIo, new CommandInfo("io?", "Get some info.", true, true));

      // The repetition-rate, burst-tick and low/high-current commands are registered only for
      // these heads. This test must stay the same as the one in timerComm_Tick, which sends gmlf?
      // and glrpid? for the same heads. The entries depend on Head as it is when this method runs.
      if (Head == LaserHead.Odin || Head == LaserHead.OdinNb || Head == LaserHead.TrigTor || Head == LaserHead.Unknown)
      {
        cmdDict.Add(CommandId.SetMaxLaserRepetitionRate, new CommandInfo("smlf", "Set Max Laser Repetition Rate", true, true, true));
        cmdDict.Add(CommandId.GetMaxLaserRepetitionRate, new CommandInfo("gmlf?", "Get Max Laser Repetition Rate", true, true));
        cmdDict.Add(CommandId.SetLaserRepetitionRate,    new CommandInfo("slf", "Set Laser Repetition Rate", false, false, true));
        cmdDict.Add(CommandId.GetLaserRepetitionRate,    new CommandInfo("glf?", "Get Laser Repetition Rate", false, false));
        cmdDict.Add(CommandId.ReadLaserRepetitionRate,   new CommandInfo("rlf?", "Read Laser Repetition Rate", false, false));
        cmdDict.Add(CommandId.SetCalibrationPointHzPerVolt,   new CommandInfo("scphv", "Set Calibration Point Hz per Volt", true, true));
        cmdDict.Add(CommandId.GetCalibrationPointHzPerVolt,   new CommandInfo("gcphv?",  "Get Calibration Point Hz per Volt", true, true));
        cmdDict.Add(CommandId.CalibrateHighRepetitionRate,        new CommandInfo("chf", "Calibrate high repetition rate", true, true));
        cmdDict.Add(CommandId.CalibrateLowRepetitionRate,        new CommandInfo("clf", "Calibrate low  repetition rate", true, true));
        cmdDict.Add(CommandId.SetLaserRepetitionRatePid, new CommandInfo("slrpid", "Set Laser Repetition rate PID Constants", true, true));
        cmdDict.Add(CommandId.GetLaserRepetitionRatePid, new CommandInfo("glrpid?", "Get Laser Repetition rate PID Constants", true, true));
        cmdDict.Add(CommandId.SetNumberOfTicksLaserOn, new CommandInfo("stlon", "Set number of ticks laser ON", false, false));
        cmdDict.Add(CommandId.GetNumberOfTicksLaserOn, new CommandInfo("gtlon?", "Get number of ticks laser ON", false, false));
        cmdDict.Add(CommandId.SetNumberOfTicksLaserOff, new CommandInfo("stloff", "Set number of ticks laser OFF", false, false));
        cmdDict.Add(CommandId.GetNumberOfTicksLaserOff, new CommandInfo("gtloff?", "Get number of ticks laser OFF", false, false));
        cmdDict.Add(CommandId.SetLowLaserCurrent,        new CommandInfo("silow", "Set the low laser current", false, false));
        cmdDict.Add(CommandId.GetLowLaserCurrent,        new CommandInfo("gilow?", "Get the low laser current", false, false));
        cmdDict.Add(CommandId.SetHighLaserCurrent,        new CommandInfo("sihigh", "Set the high laser current", false, false));
        cmdDict.Add(CommandId.GetHighLaserCurrent,        new CommandInfo("gihigh?", "Get the high laser current", false, false));
      }

      // Wavelength commands are registered only for the two Odin heads, not for TrigTor or
      // Unknown.
      if (Head == LaserHead.Odin || Head == LaserHead.OdinNb)
      {
        cmdDict.Add(CommandId.SetWavelength,       new CommandInfo("swl", "Set wave length", false, false, true));
        cmdDict.Add(CommandId.GetWavelength,       new CommandInfo("gwl?", "Get wave length", false, false));
        cmdDict.Add(CommandId.GetWavelengthVector, new CommandInfo("gwlvec?", "Get wave length vector", false, false));
        cmdDict.Add(CommandId.SetWavelengthVector, new CommandInfo("swlvec", "Set wave length vector", false, false));
        cmdDict.Add(CommandId.DeleteWavelengthVector, new CommandInfo("dwlvec", "Delete wave length vector", false, false));
      }

      // The entries from here to the end are registered for every head.
      cmdDict.Add(CommandId.CalibrateHighPower, new CommandInfo("chp", "Calibrate high power", true, true));
      cmdDict.Add(CommandId.CalibrateLowPower,  new CommandInfo("clp", "Calibrate low power", true, true));
      cmdDict.Add(CommandId.GetLaserModel,      new CommandInfo("glm?", "Get laser model", true, true));
      cmdDict.Add(CommandId.SetLaserModel,      new CommandInfo("slm",  "Set laser model", true, true));

      cmdDict.Add(CommandId.EnterExternalTriggerMode,   new CommandInfo("eet", "Enter external trigger mode.", false, false));

      cmdDict.Add(CommandId.SetExternalTriggerPwm, new CommandInfo("setpwm", "Set the external trigger PWM", false, false));
      cmdDict.Add(CommandId.GetExternalTriggerPwm, new CommandInfo("getpwm?", "Get the external trigger PWM", false, false));

      cmdDict.Add(CommandId.SetExternalTriggerCurr, new CommandInfo("setc", "Set the external trigger current", false, false));
      cmdDict.Add(CommandId.GetExternalTriggerCurr, new CommandInfo("getc?", "Get the external trigger current", false, false));

      cmdDict.Add(CommandId.SetExternalTriggerDac, new CommandInfo("setd", "Set the external trigger DAC", false, false));
      cmdDict.Add(CommandId.GetExternalTriggerDac, new CommandInfo("getd?", "Get the external trigger DAC", false, false));
    }

    /// <summary>
    /// The logging value for this laser is the repetition rate, not a current or power.
    /// </summary>
    public override float GetILogData()
    {
      // Return repetition rate.
      return LaserRepetitionRate;
    }

    /// <summary>
    /// Unit label that goes with the GetILogData value.
    /// </summary>
    public override string GetILogUnit()
    {
      return "Rep Rate(KHz)";
    }

    /// <summary>
    /// Writes the current settings to commandFilePath, overwriting an existing file. The result is
    /// true with an empty message on success. Any exception while opening or writing returns false
    /// with the exception's message, and the file may then be partly written.
    /// </summary>
    public override bool SaveCommand(string commandFilePath, out string message)
    {
      try
      {
        using (StreamWriter sw = new StreamWriter(commandFilePath))
        {
          // This local array shadows the tecs field for the rest of the method. Every TEC loop
          // below uses what GetTecs returns.
          Tec[] tecs = GetTecs();

          sw.WriteLine("%----------------------------------------------------------------");
          sw.WriteLine("%");
          sw.WriteLine("%  Laser Driver Settings");
          sw.WriteLine("%");
          sw.WriteLine("%  Device Serial Number: {0}", SerialNumber);
          sw.WriteLine("%");
          // The date uses the current culture's formatting, unlike the numeric values below, which
          // use en-US.
          sw.WriteLine("%  Date: {0}", DateTime.Now);
          sw.WriteLine("%");
          sw.WriteLine("%----------------------------------------------------------------");
          sw.WriteLine();

          sw.WriteLine("% Set max laser diode current.");
          // Each numeric line uses the en-US culture, so a value such as 1.5 is written with '.'
          // whatever the machine's locale is.
          sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlc {0}", MaxLaserCurrent));
          sw.WriteLine();

          sw.WriteLine("% Laser PID settings.");
          sw.WriteLine(string.Format(new CultureInfo("en-US"), "slpid {0} {1}", LdKp, LdKi));
          sw.WriteLine();

          sw.WriteLine("% Laser Repetition rate PID settings.");
          sw.WriteLine(string.Format(new CultureInfo("en-US"), "slrpid {0} {1}", LdRKp, LdRKi));
          sw.WriteLine();

          sw.WriteLine("% Maximum laser power (mW).");
          sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlp {0}", MaxLaserPower));
          sw.WriteLine();

          sw.WriteLine("% Maximum laser repetition rate.");
          sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlf {0}", LaserRepetitionRateMax));
          sw.WriteLine();

          sw.WriteLine("% ADC channel mapping.");
          // The line is written as "sadch" followed by each channel name, each preceded by a
          // space. While the map is still all empty strings, that gives "sadch" and eight trailing
          // spaces.
          sw.Write("sadch");
          for (int i = 0; i < NumOfAdChannels; i++)
          {
            sw.Write(" {0}", AdChMap[i]);
          }
          sw.WriteLine();
          sw.WriteLine();

          sw.WriteLine("% Laser Current Set Point (A).");
          sw.WriteLine(string.Format(new CultureInfo("en-US"), "slc {0}", LaserCurrentSetPoint));
          sw.WriteLine();

          sw.WriteLine("% Laser Power Set Point (mW).");
          sw.WriteLine(string.Format(new CultureInfo("en-US"), "slp {0}", LaserPowerSetPoint));
          sw.WriteLine();

          sw.WriteLine("% Laser Autostart Warm Up Current Set Point (A).");
          sw.WriteLine(string.Format(new CultureInfo("en-US"), "sawuc {0}", WarmUpCurrent));
          sw.WriteLine();

          sw.WriteLine("% Laser Warm Up Delay setting (s).");
          sw.WriteLine(string.Format(new CultureInfo("en-US"), "swud {0}", WarmUpTime));
          sw.WriteLine();

          sw.WriteLine("% TEC delta setting (C).");
          // The delta and PID values are formatted with en-US so the decimal separator is '.'. The
          // other numbers are formatted with en-US as well.
          sw.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(new CultureInfo("en-US")));
          sw.WriteLine();

          sw.WriteLine("% TEC PID Settings.");
          for (int i = 0; i < tecs.Length; i++)
          {
            // TEC numbers in the mnemonics are one-based, so tecs[0] gives spidtec1. Each line
            // carries Kp, Ki and Kd in that order.
            sw.WriteLine("spidtec{0} {1} {2} {3}", i + 1, tecs[i].Kp.ToString(new CultureInfo("en-US")), tecs[i].Ki.ToString(new CultureInfo("en-US")), tecs[i].Kd.ToString(new CultureInfo("en-US")));
          }
          sw.WriteLine();

          sw.WriteLine("% TEC Temperature Set Points (C).");
          for (int i = 0; i < tecs.Length; i++)
          {
            // The TEC number is joined into the format string, so tecs[1] with setpoint 25.5 gives
            // "stec2t 25.5".
            sw.WriteLine(string.Format(new CultureInfo("en-US"), "stec" + (i + 1) + "t {0}", tecs[i].SetPoint));
          }
          sw.WriteLine();

          sw.WriteLine("% TEC Max Drive (%).");
          for (int i = 0; i < tecs.Length; i++)
          {
            // Same scheme as the setpoints: tecs[2] with max drive 80 gives "st3md 80", which
            // matches SetTec3MaxDrive.
            sw.WriteLine(string.Format(new CultureInfo("en-US"), "st" + (i + 1) + "md {0}", tecs[i].MaxDrive));
          }
          sw.WriteLine();

          sw.WriteLine("% TEC Enabled States.");
          for (int i = 0; i < tecs.Length; i++)
          {
            // The prefix character and the one-based index form etecN or dtecN. For example, a
            // disabled tecs[0] gives "dtec1".
            sw.WriteLine("{0}tec" + (i + 1), tecs[i].Enabled ? 'e' : 'd');
          }
          sw.WriteLine();

          sw.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
          // Cdrh, DirectInput and AutoStart come from bits 6, 7 and 5 of the settings flags parsed
          // in ParseReadAllSetPointsResponse.
          sw.WriteLine(Cdrh ? "eks" : "dks");
          sw.WriteLine();

          sw.WriteLine("% Direct Input Enabled State (d5vdis = disabled, e5vdis = enabled).");
          sw.WriteLine(DirectInput ? "e5vdis" : "d5vdis");
          sw.WriteLine();

          sw.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
          sw.WriteLine(AutoStart ? "ea" : "da");
          sw.WriteLine();

          sw.WriteLine();
          sw.Close();
        }
      }
      catch (System.Exception ex)
      {
        // The out parameter is assigned on both paths, so callers always get a message, which is
        // empty on success.
        message = ex.Message;
        return false;
      }

      message = string.Empty;
      return true;
    }
    #endregion

    /// <summary>
    /// Token positions in the 24-token read-all reply. Each TEC block holds one token per TEC, so
    /// TEC_DRIVE starts 5 after TEC_TEMP. The last index, 23, is why the parser requires exactly 24
    /// tokens.
    /// </summary>
    private enum ReadAllOffset
    {
      TEC_TEMP = 0,
      TEC_DRIVE = 5,
      TEC_ENA = 10,
      LASER_CURRENT = 15,
      LASER_POWER = 16,
      LASER_DIODE_V = 17,
      LASER_PDIODE_V = 18,
      LED_BITS = 19,
      AUTOSTART_MODE = 20,
      LASER_OP_MODE = 21,
      TEC_LASER_FAULT = 22,
      LASER_REPETITION_RATE = 23,
    };

    /// <summary>
    /// Token positions in the 33-token read-all-setpoints reply. TEC_PID starts a block of three
    /// tokens per TEC, which runs up to LASER_CURRENT_SETPOINT at 21. The last index, 32, is why
    /// the parser requires exactly 33 tokens.
    /// </summary>
    private enum ReadAllSetPointsOffset
    {
      TEC_TEMP_SETPOINT = 0,
      FLAGS = 5,
      TEC_PID = 6,
      LASER_CURRENT_SETPOINT = 21,
      LASER_POWER_SETPOINT = 22,
      LASER_WARMUP_CURR = 23,
      LASER_WARMUP_DELAY = 24,
      TEC_DELTA = 25,
      LASER_REP_RATE_SETPOINT = 26,
      LASER_HIGH_CURRENT = 27,
      LASER_LOW_CURRENT = 28,
      LASER_BURST_TIME_ON = 29,
      LASER_BURST_TIME_OFF = 30,
      LASER_SS_CURRENT_BASE = 31,
      LASER_SS_CURRENT_PULSE = 32
    };
  }
}
