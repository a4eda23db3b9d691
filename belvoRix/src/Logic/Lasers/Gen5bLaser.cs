/*
 * Drives one laser controller over a text command protocol with TEC1 to TEC5 command sets.
 * BuildDictionary registers the command mnemonics. timerComm_Tick queues polling commands whenever
 * the serial queue is empty. ProcessResponse and the Parse methods turn space-separated replies
 * into the laser and TEC state. The read-all and read-all-set-points replies are split by fixed
 * field offsets, and their bit fields are unpacked into TEC enable, fault and running states; a
 * firmware-version reply sets a flag that makes the next idle tick fetch the ADC channel map and
 * TEC4 threshold once. The head type decides which optional commands exist, and SaveCommand writes
 * the current settings out as a command script.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace belvoRix.Logic.Lasers
{
    public class Gen5bLaser : Laser
    {
         /// <summary>
         /// Fixed count of ADC channel tokens. It sizes AdChMap in the constructor, is the exact
         /// token count a GetAdChannels reply must have to be accepted, and sets how many values
         /// SaveCommand writes after sadch, so changing it changes all three together.
         /// </summary>
         private readonly int numOfAdChannels = 8;
        #region Properties
        /// <summary>
        /// Holds one string per ADC channel: the raw tokens of the last accepted gadch? reply. It
        /// starts as empty strings so SaveCommand can always index every slot.
        /// </summary>
        private string[] adChMap;
        /// <summary>
        /// Set when a firmware-version reply arrives and cleared by timerComm_Tick just before it
        /// queues the channel-map and TEC4 threshold queries, so those queries go out once per
        /// firmware reply.
        /// </summary>
        private bool getAdChMapEtc;
        /// <summary>
        /// The OdinNb and Bolero heads get fixed display strings here; every other head uses the
        /// base name.
        /// </summary>
        public override string CommercialName
        {
            get
            {
                if (this.Head == LaserHead.OdinNb)
                {
                    return "Odin NB";
                }
                else if (this.Head == LaserHead.Bolero)
                {
                    return "Synotia Bolero™";
                }
                else
                {
                    return base.CommercialName;
                }
            }
        }

        /// <summary>
        /// The reference swap in ProcessResponse and the reads in SaveCommand both go through
        /// valueLock, the lock the base class also uses for its values.
        /// </summary>
        private string[] AdChMap
        {
            get { lock (valueLock) { return adChMap; } }
            set { lock (valueLock) { adChMap = value; } }
        }

        /// <summary>
        /// Set on the response path and read and cleared on the timer path, both under valueLock.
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
        /// The constructor maps autostart state 2 to wait_key. When DirectInput is on, the same
        /// state id is reported as wait_remote instead. Every other id goes to the base property,
        /// e.g. AutostartStateId 2 with DirectInput true gives wait_remote, while id 3 gives
        /// whatever the base returns.
        /// </summary>
        public override AutostartStateStereotype AutostartStateStereotype
        {
            get
            {
                if (this.AutostartStateId == 2)
                {
                    if (this.DirectInput)
                    {
                        return AutostartStateStereotype.wait_remote;
                    }
                    return AutostartStateStereotype.wait_key;
                }
                return base.AutostartStateStereotype;
            }
        }
        #endregion

        #region TEC Timers

        /// <summary>
        /// The repetition-rate PID gains are protected fields, not only properties, because
        /// ParseGetLaserRepetitionRatePidResponse passes them as out arguments, which C# does not
        /// allow for properties. SaveCommand writes them back as the slrpid line.
        /// </summary>
        protected float ldRKp;
        protected float ldRKi;
        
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

        #region Constructor
        /// <summary>
        /// Prepares state before any reply arrives. The ADC map is filled with empty strings rather
        /// than left null, so SaveCommand writes empty slots after sadch until a gadch? reply
        /// replaces them.
        /// </summary>
        public Gen5bLaser(LaserType laserType)
            : base(laserType, 5)
        {
            this.AdChMap = new string[NumOfAdChannels];
            for (int i = 0; i < NumOfAdChannels; i++)
            {
                this.AdChMap[i] = "";
            }

            IsMilliAmpere = false;

            // The fourth TEC, index 3, is flagged as the laser-diode TEC; it is the one the t4th
            // threshold commands registered in BuildDictionary address.
            tecs[3].IsLD = true;

            // Autostart state ids 0 to 6 reported by the device are mapped to stereotypes. The
            // AutostartStateStereotype override refines id 2 further when direct input is on.
            this.MapAutostartStateToStereotype(0, AutostartStateStereotype.off);
            this.MapAutostartStateToStereotype(1, AutostartStateStereotype.wait_tec);
            this.MapAutostartStateToStereotype(2, AutostartStateStereotype.wait_key);
            this.MapAutostartStateToStereotype(3, AutostartStateStereotype.warmup);
            this.MapAutostartStateToStereotype(4, AutostartStateStereotype.completed);
            this.MapAutostartStateToStereotype(5, AutostartStateStereotype.fault);
            this.MapAutostartStateToStereotype(6, AutostartStateStereotype.aborted);
        }
        #endregion

        #region Parse Device Responses

        /// <summary>
        /// Accepts only a reply of exactly two space-separated tokens, Kp then Ki. For example "0.5
        /// 0.02" splits into two tokens: the first is parsed into ldRKp and the second into ldRKi.
        /// Any other token count leaves both gains unchanged.
        /// </summary>
        protected void ParseGetLaserRepetitionRatePidResponse(string resp)
        {
            var splitResp = resp.Split(' ');
            if (splitResp.Length == 2)
            {
                // The fields are written directly rather than through their properties, so the
                // lock is taken here to match the locking the LdRKp and LdRKi accessors do.
                lock (valueLock)
                {
                    ParseFloatResponse(splitResp[0], out ldRKp, 0);
                    ParseFloatResponse(splitResp[1], out ldRKi, 0);
                }
            }
        }

        #region R Responses
        /// <summary>
        /// Positions of each value in the space-separated read-all reply: TEC temperatures from 0,
        /// TEC drives from 5, then single laser values up to the repetition rate at position 20, 21
        /// tokens in all.
        /// </summary>
        private enum ReadAllOffset
        {
            TEC_TEMP = 0, //0-4
            TEC_DRIVE = 5, //5-9
            LASER_CURRENT = 10,
            LASER_POWER = 11,
            LASER_DIODE_V = 12,
            RMS_VOLTAGE = 13,
            RMS_PERCENTAGE = 14,
            LASER_PDIODE_V = 15,
            LED_BITS = 16,
            AUTOSTART_MODE = 17,
            LASER_OP_MODE = 18,
            TEC_LASER_FAULT = 19,
            LASER_REPETITION_RATE = 20
        }

        /// <summary>
        /// Updates live readings from one read-all reply. Only a reply with exactly 21 tokens is
        /// used; any other length is ignored entirely, so no field is updated from a misaligned
        /// reply.
        /// </summary>
        protected override void ParseReadAllResponse(string resp)
        {
            var splitResp = resp.Split(' ');

            if (splitResp.Length == 21)
            {
                // Temperatures start at offset 0 and drives at offset 5, one token per TEC, and
                // each is handed to the per-TEC parser with the TEC index.
                for (int i = 0; i < tecs.Length; i++)
                {
                    ParseReadTempResponse(splitResp[(int)ReadAllOffset.TEC_TEMP + i], i);
                }

                for (int i = 0; i < tecs.Length; i++)
                {
                    ParseReadDriveResponse(splitResp[(int)ReadAllOffset.TEC_DRIVE + i], i);
                }

                // The single laser readings sit at fixed offsets 10 to 15 and 20. Offsets 16 to 19
                // hold the integer and packed fields handled further down.
                this.ParseReadLaserCurrentResponse(splitResp[(int)ReadAllOffset.LASER_CURRENT]);
                this.ParseReadLaserPowerResponse(splitResp[(int)ReadAllOffset.LASER_POWER]);
                this.ParseReadLaserDiodeVoltageResponse(splitResp[(int)ReadAllOffset.LASER_DIODE_V]);
                this.ParseReadRmsVoltageResponse(splitResp[(int)ReadAllOffset.RMS_VOLTAGE]);
                this.ParseReadRmsPercentResponse(splitResp[(int)ReadAllOffset.RMS_PERCENTAGE]);
                this.ParseReadPhotoDiodeVoltageResponse(splitResp[(int)ReadAllOffset.LASER_PDIODE_V]);
                
                this.ParseReadLaserRepetitionRateResponse(splitResp[(int)ReadAllOffset.LASER_REPETITION_RATE]);

                // If the token does not parse, the previous LedBits stays in place, and the switch
                // below then works on that previous value.
                int tmp;
                if (Int32.TryParse(splitResp[(int)ReadAllOffset.LED_BITS], out tmp))
                {
                    this.LedBits = tmp;
                }

                // Bits 2 and 3 of LedBits select the emission state: 0 means off, 1 means on, and
                // 2 or 3 leave Shining as it was. For example LedBits 6 (binary 0110) gives (6 >>
                // 2) & 3 = 1, so Shining becomes true; LedBits 8 gives 2 and changes nothing.
                switch ((LedBits >> 2) & 3)
                {
                    case 0:
                        Shining = false;
                        break;
                    case 1:
                        Shining = true;
                        break;
                }

                // This is the id the AutostartStateStereotype override checks for state 2; an
                // unparseable token keeps the previous id.
                if (Int32.TryParse(splitResp[(int)ReadAllOffset.AUTOSTART_MODE], out tmp))
                {
                    this.AutostartStateId = tmp;
                }

                // The mode token goes through the same parser used for a separate operation-mode
                // reply.
                ParseGetOperationModeResonse(splitResp[(int)ReadAllOffset.LASER_OP_MODE]);

                // The fault word packs a 4-bit fault code per TEC from the lowest nibble up, then
                // one nibble of laser fault, then one running bit per TEC. With five TECs,
                // 0x1F000020 gives TEC2 code 2 and the other TECs 0, LaserFault 0, and after 24
                // bits of shifting the remaining 0x1F marks all five TECs running.
                if (Int32.TryParse(splitResp[(int)ReadAllOffset.TEC_LASER_FAULT], out tmp))
                {
                    // Faults and running states are all written under tecs.SyncRoot, so a reader
                    // that takes the same lock sees values that came from one reply.
                    lock (tecs.SyncRoot)
                    {
                        int globalFault;
                        for (int i = 0; i < tecs.Length; i++)
                        {
                            // Mask the low nibble for this TEC, then shift it away so the next
                            // TEC's code lands in the low nibble.
                            globalFault = tmp & 0xf;
                            tecs[i].Fault = TecFaultFromCode(globalFault);
                            tmp = tmp >> 4;
                        }

                        globalFault = tmp & 0xf;
                        // The laser fault is stored as the raw nibble value, 0 to 15, without
                        // translation.
                        this.LaserFault = globalFault;
                        tmp = tmp >> 4;

                        //last nibble is TEC running states
                        for (int i = 0; i < tecs.Length; i++)
                        {
                            // By now only the running bits are left, bit i standing for TEC i+1.
                            tecs[i].Running = (tmp & (1 << i)) != 0;
                        }
                    }
                }
            }
        }
        #endregion

        #region RSP - Reads all set points.
        /// <summary>
        /// Positions in the 33-token set-point reply: TEC temperature set points from 0, a flags
        /// word at 5, three PID values per TEC from 6 to 20, then single laser settings at 21 to
        /// 32.
        /// </summary>
        private enum ReadAllSetPointsOffset
        {
            TEC_TEMP_SETPOINT = 0, //0-4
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
            LASER_SS_CURRENT_PULSE = 32,
            //33 responses
        }
        /// <summary>
        /// Updates stored set points from one read-all-set-points reply. Like ParseReadAllResponse,
        /// it ignores any reply whose token count is not exactly 33.
        /// </summary>
        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            var splitResp = resp.Split(' ');
            if (splitResp.Length == 33)
            {
                for (int i = 0; i < tecs.Length; i++)
                {
                    ParseGetTempResponse(splitResp[(int)ReadAllSetPointsOffset.TEC_TEMP_SETPOINT + i], i);
                }

                int flags;
                NumberStyles style = NumberStyles.Integer;
                // If the flags token does not parse, TryParse leaves flags at 0, so every enable
                // bit and AutoStart, Cdrh and DirectInput all read false.
                int.TryParse(splitResp[(int)ReadAllSetPointsOffset.FLAGS], style, CultureInfo.CurrentCulture, out flags);
                lock (tecs.SyncRoot)
                {
                    // Bits 0 to 4 enable TEC1 to TEC5, and bits 5, 6 and 7 are AutoStart, Cdrh and
                    // DirectInput. For example flags 165 (0xA5) enables TEC1 and TEC3 and sets
                    // AutoStart and DirectInput, while Cdrh is false.
                    tecs[0].Enabled = (flags & 0x01) != 0;
                    tecs[1].Enabled = (flags & 0x02) != 0;
                    tecs[2].Enabled = (flags & 0x04) != 0;
                    tecs[3].Enabled = (flags & 0x08) != 0;
                    tecs[4].Enabled = (flags & 0x10) != 0;
                }
                AutoStart = (flags & 0x20) != 0;
                Cdrh = (flags & 0x40) != 0;
                DirectInput = (flags & 0x80) != 0;

                // Each TEC's Kp, Ki and Kd take three consecutive tokens, so TEC i starts at 6 +
                // 3i: TEC1 at 6 and TEC5 at 18, with its last value at 20, just before the current
                // set point at 21. The whole token array is passed so the callee can read all
                // three.
                for (int i = 0; i < tecs.Length; i++)
                {
                    ParseGetPidResponse(splitResp, (int)ReadAllSetPointsOffset.TEC_PID + (i * 3), i);
                }

                // The remaining laser set points are single tokens, each looked up by its named
                // offset, so the call order need not follow the token order, as with low current
                // at 28 parsed before high current at 27.
                ParseGetLaserCurrentResponse(splitResp[(int)ReadAllSetPointsOffset.LASER_CURRENT_SETPOINT]);
                ParseGetLaserPowerResponse(splitResp[(int)ReadAllSetPointsOffset.LASER_POWER_SETPOINT]);
                ParseGetWarmUpCurrentResponse(splitResp[(int)ReadAllSetPointsOffset.LASER_WARMUP_CURR]);
                ParseGetWarmUpTimeResponse(splitResp[(int)ReadAllSetPointsOffset.LASER_WARMUP_DELAY]);
                ParseGetDeltaTempResponse(splitResp[(int)ReadAllSetPointsOffset.TEC_DELTA]);
                ParseGetLaserRepetitionRateResponse(splitResp[(int)ReadAllSetPointsOffset.LASER_REP_RATE_SETPOINT]);
                ParseGetLowLaserCurrentResponse(splitResp[(int)ReadAllSetPointsOffset.LASER_LOW_CURRENT]);
                ParseGetHighLaserCurrentResponse(splitResp[(int)ReadAllSetPointsOffset.LASER_HIGH_CURRENT]);
                ParseGetNumberOfTicksLaserOnResponse(splitResp[(int)ReadAllSetPointsOffset.LASER_BURST_TIME_ON]);
                ParseGetNumberOfTicksLaserOffResponse(splitResp[(int)ReadAllSetPointsOffset.LASER_BURST_TIME_OFF]);
                ParseGetCurrentBaseLevelResponse(splitResp[(int)ReadAllSetPointsOffset.LASER_SS_CURRENT_BASE]);
                ParseGetPulseCurrentResponse(splitResp[(int)ReadAllSetPointsOffset.LASER_SS_CURRENT_PULSE]);
            }
        }
        #endregion

        /// <summary>
        /// Maps the numeric operation mode to the four mode flags so that at most one is true: 0
        /// constant current, 1 constant power, 2 constant repetition rate, 3 burst, and 4 clears
        /// all four. A number outside 0 to 4 leaves the flags as they were.
        /// </summary>
        public override void ParseGetOperationModeResonse(string resp)
        {
            int tmp;
            Int32.TryParse(resp, out tmp);
            if (tmp == 0)
            {
                this.ConstantCurrent = true;
                this.ConstantPower = false;
                this.ConstantRepetitionRate = false;
                this.BurstMode = false;
            }
            else if (tmp == 1)
            {
                this.ConstantCurrent = false;
                this.ConstantPower = true;
                this.ConstantRepetitionRate = false;
                this.BurstMode = false;
            }
            else if (tmp == 2)
            {
                this.ConstantCurrent = false;
                this.ConstantPower = false;
                this.ConstantRepetitionRate = true;
                this.BurstMode = false;
            }
            else if (tmp == 3)
            {
                this.ConstantCurrent = false;
                this.ConstantPower = false;
                this.ConstantRepetitionRate = false;
                this.BurstMode = true;
            }
            else if (tmp == 4)
            {
                this.ConstantCurrent = false;
                this.ConstantPower = false;
                this.ConstantRepetitionRate = false;
                this.BurstMode = false;
            }
        }

        /// <summary>
        /// Turns the device's operating-fault number into a Fault: 0 is no fault, 1 to 4 get fixed
        /// texts, and any other number keeps its code with a generic text, e.g. 9 becomes "Unknown
        /// with code 9".
        /// </summary>
        protected override void ParseGetOperatingFaultResponse(string response)
        {
            int code = int.Parse(response);
            switch (code)
            {
                case 0:  //"No Error"
                    this.Fault = Fault.None();
                    break;
                case 1: //"No Convergence"
                    this.Fault = new Fault(code, "No Convergence");
                    break;
                case 2: //"No Completion"
                    this.Fault = new Fault(code, "No Completion");
                    break;
                case 3: //"Interlock Open"
                    this.Fault = new Fault(code, "Interlock Open");
                    break;
                case 4: //"Current Clamp"
                    this.Fault = new Fault(code, "Current Clamp");
                    break;
                default:
                    this.Fault = new Fault(code, "Unknown with code " + code.ToString());
                    break;
            }
        }
        #endregion

        /// <summary>
        /// The base class handles every reply first; this override then adds handling for the
        /// replies specific to this driver, and ids not listed here are left to the base alone.
        /// </summary>
        protected override void ProcessResponse(CommandResponse resp)
        {
            base.ProcessResponse(resp);

            switch (resp.CommandId)
            {
                case CommandId.GetLaserRepetitionRatePid:
                    this.ParseGetLaserRepetitionRatePidResponse(resp.Resp);
                    break;
                // A firmware-version reply only raises GetAdChMapEtc. The actual queries go out
                // from timerComm_Tick the next time the serial queue is empty.
                case CommandId.GetFirmwareVersion:
                    this.GetAdChMapEtc = true;
                    break;
                case CommandId.GetTecLdThreshold:
                    // The calibrated flag is false whenever the threshold reply contains the text
                    // 22620 anywhere, and true for any other reply.
                    this.TecLdCalibrated = !resp.Resp.Contains("22620");
                    break;
                case CommandId.GetAdChannels:
                    // A channel map is accepted only with exactly NumOfAdChannels tokens, which
                    // keeps AdChMap at the length SaveCommand indexes. A reply with any other
                    // count leaves the old map in place.
                    if (resp.Resp.Split(' ').Length == this.NumOfAdChannels)
                    {
                        this.AdChMap = resp.Resp.Split(' ');
                    }
                    break;
                case CommandId.GetLaserHeadFirmwareVersion:
                    // A reply that begins with "Syntax error:" is stored as an empty head firmware
                    // version instead of the error text.
                    if (resp.Resp.StartsWith("Syntax error:"))
                        this.FirmwareHeadVersion = "";
                    else
                        this.FirmwareHeadVersion = resp.Resp;
                    break;
            }
        }

        /// <summary>
        /// Polls the device on each timer tick. Nothing is queued while earlier commands still wait
        /// in the serial handler's queue, which keeps polls from piling up; in that case the base
        /// tick and its own commands are skipped as well.
        /// </summary>
        protected override void timerComm_Tick(object sender, EventArgs e)
        {
            // A tick that arrives after the timer has been disabled returns without sending
            // anything.
            if (!this.timerComm.Enabled)
            {
                return;
            }

            if (this.serialHandler.QueueSize == 0)
            {
                // While GetValues is set, each idle tick also asks for the TEC max drives, the
                // laser-diode current calibration, the head firmware version and the laser model.
                if (this.GetValues)
                {
                    SendCommand(CommandId.GetTec1MaxDrive);
                    SendCommand(CommandId.GetTec2MaxDrive);
                    SendCommand(CommandId.GetTec3MaxDrive);
                    SendCommand(CommandId.GetTec4MaxDrive);
                    SendCommand(CommandId.GetTec5MaxDrive);

                    SendCommand(CommandId.GetCalibrateLdCurr);

                    // The repetition-rate queries are sent only for the Odin, OdinNb, Tor and
                    // Unknown heads.
                    if (this.Head == LaserHead.Odin || this.Head == LaserHead.OdinNb || this.Head == LaserHead.Tor || this.Head == LaserHead.Unknown)
                    {
                        SendCommand(CommandId.GetMaxLaserRepetitionRate);
                        SendCommand(CommandId.GetLaserRepetitionRatePid);
                    }

                    SendCommand(CommandId.GetLaserHeadFirmwareVersion);
                    SendCommand(CommandId.GetLaserModel);
                }

                // The flag is cleared before the commands are queued, so the map and threshold are
                // requested once per firmware-version reply, not on every tick.
                if (this.GetAdChMapEtc)
                {
                    this.GetAdChMapEtc = false;
                    SendCommand(CommandId.GetAdChannels);
                    SendCommand(CommandId.GetTecLdThreshold);
                }

                // Every idle tick reads the five TEC enable states and the noise eater monitor
                // voltage before handing over to the base tick.
                SendCommand(CommandId.GetTec1EnabledState);
                SendCommand(CommandId.GetTec2EnabledState);
                SendCommand(CommandId.GetTec3EnabledState);
                SendCommand(CommandId.GetTec4EnabledState);
                SendCommand(CommandId.GetTec5EnabledState);
                SendCommand(CommandId.ReadNeVolt);
                base.timerComm_Tick(sender, e);
            }
        }

        /// <summary>
        /// Fills cmdDict with this driver's mnemonics after the base entries. Dictionary.Add throws
        /// on a duplicate key, so no id added here may already come from the base or from another
        /// block below. The head checks read Head as it is when this runs, so the optional commands
        /// follow the head known at that moment.
        /// </summary>
        protected override void BuildDictionary()
        {
            base.BuildDictionary();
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

            // These are the TEC4 threshold commands. gt4th? is the query timerComm_Tick sends
            // after a firmware-version reply and whose reply ProcessResponse checks to set
            // TecLdCalibrated.
            cmdDict.Add(CommandId.EnableTeclLdThresholdCalibration, new CommandInfo("et4thc", "Enable TEC 4 Threshold Calibration.", true, true));
            cmdDict.Add(CommandId.ReadTecLdThreshold, new CommandInfo("rt4th?", "Read (just calibrated) TEC 4 Threshold.", true, true));
            cmdDict.Add(CommandId.SetTecLdThreshold, new CommandInfo("st4th", "Set TEC 4 Threshold.", true, true));
            cmdDict.Add(CommandId.GetTecLdThreshold, new CommandInfo("gt4th?", "Get TEC 4 Threshold.", true, true));
            cmdDict.Add(CommandId.GetTecLdDefaultThreshold, new CommandInfo("gt4dth?", "Get TEC 4 Default Threshold.", true, true));

            cmdDict.Add(CommandId.WriteFactoryDefaultLaserInfo, new CommandInfo("@wfdli", "Write factory default laser info.", true, true));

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

            cmdDict.Add(CommandId.ReadLaserDiodeVoltage, new CommandInfo("rldv?", "Read laser diode voltage.", true, true));

            cmdDict.Add(CommandId.ReadRmsVoltage, new CommandInfo("rrv?", "Read RMS voltage.", true, true));
            cmdDict.Add(CommandId.ReadRmsPercent, new CommandInfo("rrp?", "Read RMS percent.", true, true));

            cmdDict.Add(CommandId.ReadNeVolt, new CommandInfo("rnev?", "Read noise eater monitor voltage.", true, true));

            cmdDict.Add(CommandId.EnableS3, new CommandInfo("es3", "Enable S3 algorithm.", true, true));
            cmdDict.Add(CommandId.DisableS3, new CommandInfo("ds3", "Disable S3 algorithm.", true, true));
            cmdDict.Add(CommandId.GetS3, new CommandInfo("gs3?", "Get S3 enabled status.", true, true));

            cmdDict.Add(CommandId.TestCmd, new CommandInfo("test", "Test command.", true, true));
            cmdDict.Add(CommandId.GetIo, new CommandInfo("io?", "Get some info.", true, true));
            // The head firmware query is registered for every head. ProcessResponse turns a
            // syntax-error reply to it into an empty version.
            cmdDict.Add(CommandId.GetLaserHeadFirmwareVersion, new CommandInfo("gfvlas?", "Get the laser head firmware version", false, false));

            // Repetition-rate, rate PID and burst-mode commands exist only for the Odin, OdinNb
            // and Tor heads. SaveCommand looks for SetLaserRepetitionRatePid and
            // SetMaxLaserRepetitionRate here before writing their lines.
            if (this.Head == LaserHead.Odin || this.Head == LaserHead.OdinNb || this.Head == LaserHead.Tor)
            {
                cmdDict.Add(CommandId.EnterConstantRepetitionRate, new CommandInfo("ecr", "Enter constant repetition rate", true, true, true));
                cmdDict.Add(CommandId.EnterConstantRepetitionRate2, new CommandInfo("cr", "Enter constant repetition rate", false, false, true));
                cmdDict.Add(CommandId.SetMaxLaserRepetitionRate, new CommandInfo("smlf", "Set Max Laser Repetition Rate", true, true, true));
                cmdDict.Add(CommandId.GetMaxLaserRepetitionRate, new CommandInfo("gmlf?", "Get Max Laser Repetition Rate", true, true));
                cmdDict.Add(CommandId.SetLaserRepetitionRate, new CommandInfo("slf", "Set Laser Repetition Rate", false, false, true));
                cmdDict.Add(CommandId.GetLaserRepetitionRate, new CommandInfo("glf?", "Get Laser Repetition Rate", false, false));
                cmdDict.Add(CommandId.ReadLaserRepetitionRate, new CommandInfo("rlf?", "Read Laser Repetition Rate", false, false));
                cmdDict.Add(CommandId.SetCalibrationPointHzPerVolt, new CommandInfo("scphv", "Set Calibration Point Hz per Volt", true, true));
                cmdDict.Add(CommandId.GetCalibrationPointHzPerVolt, new CommandInfo("gcphv?", "Get Calibration Point Hz per Volt", true, true));
                cmdDict.Add(CommandId.CalibrateHighRepetitionRate, new CommandInfo("chf", "Calibrate high repetition rate", true, true));
                cmdDict.Add(CommandId.CalibrateLowRepetitionRate, new CommandInfo("clf", "Calibrate low  repetition rate", true, true));

                cmdDict.Add(CommandId.SetLaserRepetitionRatePid, new CommandInfo("slrpid", "Set Laser Repetition rate PID Constants", true, true));
                cmdDict.Add(CommandId.GetLaserRepetitionRatePid, new CommandInfo("glrpid?", "Get Laser Repetition rate PID Constants", true, true));

                cmdDict.Add(CommandId.EnterBurstMode, new CommandInfo("ebm", "Enter burst mode", true, true, true));
                cmdDict.Add(CommandId.EnterBurstMode2, new CommandInfo("bm", "Enter burst mode", false, false, true));
                cmdDict.Add(CommandId.SetNumberOfTicksLaserOn, new CommandInfo("stlon", "Set number of ticks laser ON", false, false));
                cmdDict.Add(CommandId.GetNumberOfTicksLaserOn, new CommandInfo("gtlon?", "Get number of ticks laser ON", false, false));
                cmdDict.Add(CommandId.SetNumberOfTicksLaserOff, new CommandInfo("stloff", "Set number of ticks laser OFF", false, false));
                cmdDict.Add(CommandId.GetNumberOfTicksLaserOff, new CommandInfo("gtloff?", "Get number of ticks laser OFF", false, false));
                cmdDict.Add(CommandId.SetLowLaserCurrent, new CommandInfo("silow", "Set the low laser current", false, false));
                cmdDict.Add(CommandId.GetLowLaserCurrent, new CommandInfo("gilow?", "Get the low laser current", false, false));
                cmdDict.Add(CommandId.SetHighLaserCurrent, new CommandInfo("sihigh", "Set the high laser current", false, false));
                cmdDict.Add(CommandId.GetHighLaserCurrent, new CommandInfo("gihigh?", "Get the high laser current", false, false));
            }

            // Every head except Tor gets the constant-power commands. For OdinNb, CommandAvailable
            // still reports EnterCpMode as unavailable.
            if (this.Head != LaserHead.Tor)
            {
                cmdDict.Add(CommandId.EnterCpMode, new CommandInfo("ecp", "Enter constant power mode.", true, true, true));
                cmdDict.Add(CommandId.EnterCpMode2, new CommandInfo("cp", "Enter constant power mode.", false, false, true));
            }

            // Wavelength commands are added only for the Odin and OdinNb heads.
            if (this.Head == LaserHead.Odin || this.Head == LaserHead.OdinNb)
            {
                cmdDict.Add(CommandId.SetWavelength, new CommandInfo("swl", "Set wave length", false, false, true));
                cmdDict.Add(CommandId.GetWavelength, new CommandInfo("gwl?", "Get wave length", false, false));
                cmdDict.Add(CommandId.GetWavelengthVector, new CommandInfo("gwlvec?", "Get wave length vector", false, false));
                cmdDict.Add(CommandId.SetWavelengthVector, new CommandInfo("swlvec", "Set wave length vector", false, false));
                cmdDict.Add(CommandId.DeleteWavelengthVector, new CommandInfo("dwlvec", "Delete wave length vector", false, false));
            }

            // Power calibration and laser model commands are registered for every head.
            // GetLaserModel is one of the queries timerComm_Tick sends while GetValues is set.
            cmdDict.Add(CommandId.CalibrateHighPower, new CommandInfo("chp", "Calibrate high power", true, true));
            cmdDict.Add(CommandId.CalibrateLowPower, new CommandInfo("clp", "Calibrate low power", true, true));
            cmdDict.Add(CommandId.GetLaserModel, new CommandInfo("glm?", "Get laser model", true, true));
            cmdDict.Add(CommandId.SetLaserModel, new CommandInfo("slm", "Set laser model", true, true));
        }
        #region ILogData
        /// <summary>
        /// Tor heads report the repetition rate as their logged value, and all others the laser
        /// power. GetILogUnit uses the same head test, so the value and its unit label stay
        /// matched.
        /// </summary>
        public override float GetILogData()
        {
            if (this.Head == LaserHead.Tor)
            {
                return LaserRepetitionRate;
            }
            else
            {
                return LaserPower;
            }
        }

        public override string GetILogUnit()
        {
            if (this.Head == LaserHead.Tor)
            {
                return "Rep Rate (KHz)";
            }
            else
            {
                return "Power (mW)";
            }
        }
        #endregion

        /// <summary>
        /// Writes the current settings to a text file as a script of device commands, one per line,
        /// with each group preceded by a line starting with % that describes it. Any exception,
        /// including one from creating the file, returns false with the exception message; on
        /// success the message is empty. The command lines use the same mnemonics the dictionary
        /// registers, such as stec1t, st1md and etec1.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            try
            {
                using (var sw = new System.IO.StreamWriter(commandFilePath))
                {
                    // This local tecs shadows the field of the same name for the rest of the
                    // method, so every loop below reads the array GetTecs returned.
                    Tec[] tecs = this.GetTecs();

                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Laser Driver Settings");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Device Serial Number: {0}", this.SerialNumber);
                    sw.WriteLine("%");
                    // The header date uses DateTime.Now formatted with the current culture, unlike
                    // the command lines below.
                    sw.WriteLine("%  Date: {0}", DateTime.Now);
                    sw.WriteLine("%");
                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine();

                    sw.WriteLine("% Set max laser diode current.");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlc {0}", this.MaxLaserCurrent));
                    sw.WriteLine();

                    sw.WriteLine("% Laser PID settings.");
                    // LdKp and LdKi come from the base class, unlike the repetition-rate gains
                    // written next, which this class parses itself.
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "slpid {0} {1}", this.LdKp, this.LdKi));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Repetition rate PID settings.");
                    // Only heads with repetition rate commands (Odin, OdinNb, Tor) take this line back.
                    if (cmdDict.ContainsKey(CommandId.SetLaserRepetitionRatePid))
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "slrpid {0} {1}", this.LdRKp, this.LdRKi));
                    sw.WriteLine();

                    sw.WriteLine("% Maximum laser power (mW).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlp {0}", this.MaxLaserPower));
                    sw.WriteLine();

                    sw.WriteLine("% Maximum laser repetition rate.");
                    // The maximum rate line is written only when the head registered
                    // SetMaxLaserRepetitionRate, the same kind of check as the rate PID line.
                    if (cmdDict.ContainsKey(CommandId.SetMaxLaserRepetitionRate))
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlf {0}", this.LaserRepetitionRateMax));
                    sw.WriteLine();

                    sw.WriteLine("% ADC channel mapping.");
                    // Writes sadch followed by each channel token with a leading space. Before any
                    // gadch? reply the tokens are empty, giving sadch and eight trailing spaces.
                    sw.Write("sadch");
                    for (int i = 0; i < this.NumOfAdChannels; i++)
                    {
                        sw.Write(" {0}", this.AdChMap[i]);
                    }
                    sw.WriteLine();
                    sw.WriteLine();

                    sw.WriteLine("% Laser Current Set Point (A).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "slc {0}", this.LaserCurrentSetPoint));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Power Set Point (mW).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "slp {0}", this.LaserPowerSetPoint));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Autostart Warm Up Current Set Point (A).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "sawuc {0}", this.WarmUpCurrent));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Warm Up Delay setting (s).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "swud {0}", this.WarmUpTime));
                    sw.WriteLine();

                    sw.WriteLine("% TEC delta setting (C).");
                    // These values are formatted with en-US, giving a period as the decimal
                    // separator, as are the values written with string.Format above and below.
                    sw.WriteLine("stdt {0}", this.TecsDeltaTemperature.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% TEC PID Settings.");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // Writes one line per TEC, numbered from 1; index 0 writes spidtec1
                        // followed by its Kp, Ki and Kd.
                        sw.WriteLine("spidtec{0} {1} {2} {3}", (i + 1), tecs[i].Kp.ToString(new CultureInfo("en-US")), tecs[i].Ki.ToString(new CultureInfo("en-US")), tecs[i].Kd.ToString(new CultureInfo("en-US")));
                    }
                    sw.WriteLine();

                    sw.WriteLine("% TEC Temperature Set Points (C).");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // Builds the setter mnemonic by inserting the TEC number, so index 2 gives
                        // stec3t and the set point, the SetTec3Temperature mnemonic.
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "stec" + (i + 1).ToString() + "t {0}", tecs[i].SetPoint));
                    }
                    sw.WriteLine();

                    sw.WriteLine("% TEC Max Drive (%).");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // Same pattern for max drive: index 4 gives st5md, the SetTec5MaxDrive
                        // mnemonic.
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "st" + (i + 1).ToString() + "md {0}", tecs[i].MaxDrive));
                    }
                    sw.WriteLine();

                    sw.WriteLine("% TEC Enabled States.");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // Prefixes e or d to tecN, so an enabled TEC1 writes etec1 and a disabled
                        // one dtec1, the EnableTec1 and DisableTec1 mnemonics.
                        sw.WriteLine("{0}tec" + (i + 1).ToString(), tecs[i].Enabled ? "e" : "d");
                    }
                    sw.WriteLine();

                    sw.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // Cdrh is the value ParseReadAllSetPointsResponse takes from bit 6 of the
                    // flags word.
                    sw.WriteLine(Cdrh ? "eks" : "dks");
                    sw.WriteLine();

                    sw.WriteLine("% Direct Input Enabled State (d5vdis = disabled, e5vdis = enabled).");
                    // e5vdis and d5vdis are the Enable5VDirectInputStart and
                    // Disable5VDirectInputStart mnemonics registered in BuildDictionary.
                    sw.WriteLine(DirectInput ? "e5vdis" : "d5vdis");
                    sw.WriteLine();

                    sw.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    // AutoStart comes from bit 5 of the same flags word.
                    sw.WriteLine(AutoStart ? "ea" : "da");
                    sw.WriteLine();

                    sw.WriteLine();
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                message = e.Message;
                return false;
            }

            message = string.Empty;
            return true;
        }

        /// <summary>
        /// Adds one restriction on top of the base rule: on OdinNb heads EnterCpMode is reported
        /// unavailable, even though BuildDictionary registers it there. Every other command, and
        /// EnterCpMode on other heads, follows the base answer alone.
        /// </summary>
        public override bool CommandAvailable(CommandId command, bool admin)
        {
            if(command == CommandId.EnterCpMode)
            {
                return this.Head != LaserHead.OdinNb && base.CommandAvailable(command, admin);
            }
            return base.CommandAvailable(command, admin);
        }
    }
}
