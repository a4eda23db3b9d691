/*
 * Drives a laser controller with four TEC channels through text commands, extending the base Laser
 * with its own command mnemonics, polling, reply parsing and a settings export. On each timer tick
 * with an empty serial queue it queues extra queries before running the base polling. Replies come
 * back through ProcessResponse and the overridden parse methods, which split space-separated bulk
 * readouts into TEC and laser state. A firmware version reply arms a flag, so the next idle tick
 * fetches the ADC channel map and TEC 4 threshold once. The channel map and that flag are accessed
 * under valueLock, and multi-field TEC updates hold tecs.SyncRoot.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.IO;

namespace belvoRix.Logic.Lasers
{
    /// <summary>
    /// Built around four TEC slots: the constructor passes 4 to the base, both offset tables
    /// reserve four TEC positions, and the flags parser and constructor index tecs[0] to tecs[3]
    /// directly.
    /// </summary>
    public class Gen5Laser : Laser
    {
        /// <summary>
        /// Token positions in the readout parsed by ParseReadAllResponse. TEC_TEMP and TEC_DRIVE
        /// each start a block of one token per TEC, so four TECs fill 0-3 and 4-7. The rest are
        /// single tokens up to 17, which is why the reply must contain exactly 18 tokens.
        /// </summary>
        private enum ReadAllOffset
        {
            TEC_TEMP = 0,
            TEC_DRIVE = 4,
            LASER_CURRENT = 8,
            LASER_POWER = 9,
            LASER_DIODE_V = 10,
            RMS_VOLTAGE = 11,
            RMS_PERCENTAGE = 12,
            LASER_PDIODE_V = 13,
            LED_BITS = 14,
            AUTOSTART_MODE = 15,
            LASER_OP_MODE = 16,
            TEC_LASER_FAULT = 17
        };

        /// <summary>
        /// Token positions in the set-point readout. TEC_TEMP_SETPOINT covers 0-3 and FLAGS is one
        /// bit field at 4. TEC_PID starts a run of three tokens per TEC, so four TECs use 5-16 and
        /// LASER_CURRENT_SETPOINT lands at 17. TEC_DELTA at 21 makes up the 22 tokens the parser
        /// checks for.
        /// </summary>
        private enum ReadAllSetPointsOffset
        {
            TEC_TEMP_SETPOINT = 0,
            FLAGS = 4,
            TEC_PID = 5,
            LASER_CURRENT_SETPOINT = 17,
            LASER_POWER_SETPOINT = 18,
            LASER_WARMUP_CURR = 19,
            LASER_WARMUP_DELAY = 20,
            TEC_DELTA = 21
        };

        /// <summary>
        /// Eight ADC channel mapping entries, as last accepted from a gadch? reply; reached through
        /// the AdChMap property so that reads and swaps hold valueLock.
        /// </summary>
        private string[] adChMap;
        /// <summary>
        /// Fixed channel count: a gadch? reply is accepted only if it splits into exactly this many
        /// tokens, and SaveCommand writes this many entries after sadch.
        /// </summary>
        private readonly int numOfAdChannels = 8;
        /// <summary>
        /// Set when a firmware version reply arrives. The next idle timer tick clears it and queues
        /// the channel-map and threshold queries once.
        /// </summary>
        private bool getAdChMapEtc;

        /// <summary>
        /// The lock covers only getting or replacing the array reference; elements are indexed
        /// after the getter has returned.
        /// </summary>
        private string[] AdChMap
        {
            get { lock (valueLock) { return adChMap; } }
            set { lock (valueLock) { adChMap = value; } }
        }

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
        /// get autostart state as stereotype
        /// </summary>
        public override AutostartStateStereotype AutostartStateStereotype
        {
            // Only state id 2 is resolved here: with DirectInput set it reports wait_remote
            // instead of the wait_key registered in the constructor. Every other id goes to the
            // base lookup, for example id 3 yields warmup and id 5 yields fault.
            get
            {
                const int stateIdWaitKey = 2;
                AutostartStateStereotype ret;

                if (AutostartStateId == stateIdWaitKey)
                {
                    if (DirectInput)
                    {
                        ret = AutostartStateStereotype.wait_remote;
                    }
                    else
                    {
                        ret = AutostartStateStereotype.wait_key;
                    }
                }
                else
                {
                    ret = base.AutostartStateStereotype;
                }

                return ret;
            }
        }

        /// <summary>
        /// Starts the channel map as eight empty strings, so until a gadch? reply is accepted
        /// SaveCommand writes sadch followed by eight bare spaces. It then sets IsLD on tecs[3] and
        /// registers autostart ids 0 to 6 against their stereotypes.
        /// </summary>
        public Gen5Laser(LaserType laserType)
            : base(laserType, 4) 
        {
            AdChMap = new string[NumOfAdChannels];
            for (int c = 0; c < NumOfAdChannels; c++)
            {
                AdChMap[c] = "";
            }
            IsMilliAmpere = false;
            tecs[3].IsLD = true;

            // These ids are the values the AUTOSTART_MODE token stores in AutostartStateId; the
            // getter above overrides id 2 when DirectInput is on.
            this.MapAutostartStateToStereotype(0, AutostartStateStereotype.off);
            this.MapAutostartStateToStereotype(1, AutostartStateStereotype.wait_tec);
            this.MapAutostartStateToStereotype(2, AutostartStateStereotype.wait_key);
            this.MapAutostartStateToStereotype(3, AutostartStateStereotype.warmup);
            this.MapAutostartStateToStereotype(4, AutostartStateStereotype.completed);
            this.MapAutostartStateToStereotype(5, AutostartStateStereotype.fault);
            this.MapAutostartStateToStereotype(6, AutostartStateStereotype.aborted);
        }

        /// <summary>
        /// Parses the bulk readout only when splitting on single spaces gives exactly 18 tokens.
        /// Any other count leaves every value untouched, including a reply with doubled spaces,
        /// since those produce extra empty tokens.
        /// </summary>
        protected override void ParseReadAllResponse(string resp)
        {
            string[] tokens = resp.Split(' ');
            if (tokens.Length == 18)
            {
                int val;
                int i;

                // TEC temperatures take tokens 0-3 and drives take tokens 4-7, one per TEC index,
                // with tecs.Length setting how many are read.
                for (i = 0; i < tecs.Length; ++i)
                {
                    ParseReadTempResponse(tokens[(int)ReadAllOffset.TEC_TEMP + i], i);
                }
                for (i = 0; i < tecs.Length; ++i)
                {
                    ParseReadDriveResponse(tokens[(int)ReadAllOffset.TEC_DRIVE + i], i);
                }
                ParseReadLaserCurrentResponse(tokens[(int)ReadAllOffset.LASER_CURRENT]);
                ParseReadLaserPowerResponse(tokens[(int)ReadAllOffset.LASER_POWER]);
                ParseReadLaserDiodeVoltageResponse(tokens[(int)ReadAllOffset.LASER_DIODE_V]);
                ParseReadRmsVoltageResponse(tokens[(int)ReadAllOffset.RMS_VOLTAGE]);
                ParseReadRmsPercentResponse(tokens[(int)ReadAllOffset.RMS_PERCENTAGE]);
                ParseReadPhotoDiodeVoltageResponse(tokens[(int)ReadAllOffset.LASER_PDIODE_V]);
                // If the LED token does not parse, LedBits keeps its previous value and the switch
                // below works from that older value.
                if (int.TryParse(tokens[(int)ReadAllOffset.LED_BITS], out val))
                {
                    LedBits = val;
                }
                // Bits 2-3 of LedBits decide Shining. LedBits 4 (binary 0100) gives 1 and sets
                // Shining true, and 0 gives false. Results 2 and 3 (for example LedBits 8 or 12)
                // leave Shining as it was.
                switch ((LedBits >> 2) & 0x3)
                {
                    case 0:
                        Shining = false;
                        break;
                    case 1:
                        Shining = true;
                        break;
                }
                // The parsed id is what the AutostartStateStereotype getter maps; an unparsable
                // token keeps the previous id.
                if (int.TryParse(tokens[(int)ReadAllOffset.AUTOSTART_MODE], out val))
                {
                    AutostartStateId = val;
                }
                ParseGetOperationModeResonse(tokens[(int)ReadAllOffset.LASER_OP_MODE]);
                // The fault token is a decimal integer. From the lowest nibble up it packs one
                // 4-bit fault code per TEC, then a 4-bit laser fault, then one run bit per TEC.
                // Example: 5439521 is hex 530021, so tecs[0] gets code 1, tecs[1] code 2, tecs[2]
                // and tecs[3] code 0, and LaserFault 3. The remaining 5 (binary 101) marks tecs[0]
                // and tecs[2] as running.
                if (int.TryParse(tokens[(int)ReadAllOffset.TEC_LASER_FAULT], out val))
                {
                    int tmp;
                    // All fault and run values from one reply are written while holding
                    // tecs.SyncRoot, so code that takes the same lock sees them together.
                    lock (tecs.SyncRoot)
                    {
                        for (i = 0; i < tecs.Length; ++i)
                        {
                            tmp = val & 0xf;
                            tecs[i].Fault = TecFaultFromCode(tmp);
                            // Each shift brings the next TEC's nibble to the bottom; after four
                            // shifts the laser fault nibble is lowest, and after the fifth the run
                            // bits start at bit 0.
                            val >>= 4;
                        }
                        tmp = val & 0xf;
                        LaserFault = tmp;
                        val >>= 4;
                        for (i = 0; i < tecs.Length; ++i)
                        {
                            tecs[i].Running = (val & (1 << i)) != 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses the set-point readout only when it has exactly 22 space-separated tokens; with
        /// any other count nothing changes.
        /// </summary>
        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            string[] tokens = resp.Split(' ');
            if (tokens.Length == 22)
            {
                int i;
                int flags;

                for (i = 0; i < tecs.Length; ++i)
                {
                    ParseGetTempResponse(tokens[(int)ReadAllSetPointsOffset.TEC_TEMP_SETPOINT + i], i);
                }
                // The parse result is not checked. An unparsable flags token leaves flags at 0,
                // which clears all four TEC enables as well as AutoStart, Cdrh and DirectInput.
                int.TryParse(tokens[(int)ReadAllSetPointsOffset.FLAGS], out flags);
                lock (tecs.SyncRoot)
                {
                    // Bits 0-3 are the per-TEC enables, bit 4 is AutoStart, bit 5 is Cdrh and bit
                    // 6 is DirectInput. For example, flags 75 (hex 4B) enables tecs[0], tecs[1]
                    // and tecs[3] and sets DirectInput only.
                    tecs[0].Enabled = (flags & 0x1) != 0;
                    tecs[1].Enabled = (flags & 0x2) != 0;
                    tecs[2].Enabled = (flags & 0x4) != 0;
                    tecs[3].Enabled = (flags & 0x8) != 0;
                }
                AutoStart = (flags & 0x10) != 0;
                Cdrh = (flags & 0x20) != 0;
                DirectInput = (flags & 0x40) != 0;
                for (i = 0; i < tecs.Length; ++i)
                {
                    // Each TEC's PID block starts three tokens after the previous one: 5, 8, 11
                    // and 14. The whole token array is passed along with that start index.
                    ParseGetPidResponse(tokens, (int)ReadAllSetPointsOffset.TEC_PID + (i * 3), i);
                }
                ParseGetLaserCurrentResponse(tokens[(int)ReadAllSetPointsOffset.LASER_CURRENT_SETPOINT]);
                ParseGetLaserPowerResponse(tokens[(int)ReadAllSetPointsOffset.LASER_POWER_SETPOINT]);
                ParseGetWarmUpCurrentResponse(tokens[(int)ReadAllSetPointsOffset.LASER_WARMUP_CURR]);
                ParseGetWarmUpTimeResponse(tokens[(int)ReadAllSetPointsOffset.LASER_WARMUP_DELAY]);
                ParseGetDeltaTempResponse(tokens[(int)ReadAllSetPointsOffset.TEC_DELTA]);
            }
        }

        /// <summary>
        /// Maps the mode token: 0 selects constant current and 1 selects constant power. Any other
        /// number leaves both flags as they were. A token that fails to parse leaves val at 0, so
        /// it selects constant current.
        /// </summary>
        public override void ParseGetOperationModeResonse(string resp)
        {
            int val;
            int.TryParse(resp, out val);
            if (val == 0)
            {
                ConstantCurrent = true;
                ConstantPower = false;
            }
            else if (val == 1)
            {
                ConstantCurrent = false;
                ConstantPower = true;
            }
        }

        /// <summary>
        /// Lets the base handle every reply first, then adds this device's handling for three
        /// command ids.
        /// </summary>
        protected override void ProcessResponse(CommandResponse resp)
        {
            base.ProcessResponse(resp);
            switch (resp.CommandId)
            {
                case CommandId.GetFirmwareVersion:
                    // Arms the one-shot fetch of the ADC map and TEC 4 threshold for the next idle
                    // timer tick.
                    GetAdChMapEtc = true;
                    break;
                case CommandId.GetTecLdThreshold:
                    // Marks the threshold as calibrated unless the reply text contains 22620
                    // anywhere in it.
                    TecLdCalibrated = !resp.Resp.Contains("22620");
                    break;
                case CommandId.GetAdChannels:
                    string[] items = resp.Resp.Split(' ');
                    // The map is replaced only when the reply has exactly eight space-separated
                    // entries; otherwise the previous map stays.
                    if (items.Length == NumOfAdChannels)
                    {
                        AdChMap = resp.Resp.Split(' ');
                    }
                    break;
            }
        }

        /// <summary>
        /// Queues requests only when the serial queue is empty, so polls do not pile up behind
        /// pending commands. When the queue is not empty, the base tick is skipped as well.
        /// </summary>
        protected override void timerComm_Tick(object sender, EventArgs e)
        {
            // A tick that is dispatched after the timer has been disabled does nothing.
            if (!timerComm.Enabled)
            {
                return;
            }
            if (serialHandler.QueueSize == 0)
            {
                // While GetValues is set, every idle tick requests the four TEC max drives again,
                // plus GetCalibrateLdCurr.
                if (GetValues)
                {
                    SendCommand(CommandId.GetTec1MaxDrive, "");
                    SendCommand(CommandId.GetTec2MaxDrive, "");
                    SendCommand(CommandId.GetTec3MaxDrive, "");
                    SendCommand(CommandId.GetTec4MaxDrive, "");
                    SendCommand(CommandId.GetCalibrateLdCurr, "");
                }
                if (GetAdChMapEtc)
                {
                    // Cleared before queuing, so these two queries go out once for each firmware
                    // version reply.
                    GetAdChMapEtc = false;
                    SendCommand(CommandId.GetAdChannels, "");
                    SendCommand(CommandId.GetTecLdThreshold, "");
                }
                // These two queries are queued ahead of the base class polling on every idle tick.
                SendCommand(CommandId.ReadNeVolt, "");
                SendCommand(CommandId.GetLaserModel, "");
                base.timerComm_Tick(sender, e);
            }
        }

        /// <summary>
        /// Writes the cached settings as a text file of device commands, with header and
        /// description lines that start with %. It returns false with the exception message if
        /// creating or writing the file throws. Values are formatted with en-US culture, so
        /// decimals use a period whatever the machine culture is.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(commandFilePath))
                {
                    // This array drives all per-TEC sections, which number the TECs from 1 in the
                    // command names.
                    Tec[] gTecs = GetTecs();
                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Laser Driver Settings");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Device Serial Number: {0}", SerialNumber);
                    sw.WriteLine("%");
                    sw.WriteLine("%  Date: {0}", DateTime.Now);
                    sw.WriteLine("%");
                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine();

                    sw.WriteLine("% Set max laser diode current.");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlc {0}", MaxLaserCurrent));
                    sw.WriteLine();

                    sw.WriteLine("% Laser PID settings.");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "slpid {0} {1}", LdKp, LdKi));
                    sw.WriteLine();

                    sw.WriteLine("% Maximum laser power (mW).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlp {0}", MaxLaserPower));
                    sw.WriteLine();

                    sw.WriteLine("% ADC channel mapping.");
                    // Writes sadch and then eight space-prefixed entries on one line; a map a..h
                    // gives sadch a b c d e f g h.
                    sw.Write("sadch");
                    for (int c = 0; c < NumOfAdChannels; c++)
                    {
                        sw.Write(" {0}", AdChMap[c]);
                    }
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
                    sw.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% TEC PID Settings.");
                    for (int i = 0; i < gTecs.Length; ++i)
                    {
                        // Produces lines such as spidtec1 followed by the three gains, matching
                        // the spidtecN mnemonics registered in BuildDictionary.
                        sw.WriteLine("spidtec{0} {1} {2} {3}", i + 1,
                                gTecs[i].Kp.ToString(new CultureInfo("en-US")), gTecs[i].Ki.ToString(new CultureInfo("en-US")), gTecs[i].Kd.ToString(new CultureInfo("en-US")));
                    }
                    sw.WriteLine();

                    sw.WriteLine("% TEC Temperature Set Points (C).");
                    for (int i = 0; i < gTecs.Length; ++i)
                    {
                        // The TEC number is concatenated into the format string, so the second TEC
                        // with set point 25.5 gives stec2t 25.5.
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "stec" + (i + 1).ToString() + "t {0}", gTecs[i].SetPoint));
                    }
                    sw.WriteLine();

                    sw.WriteLine("% TEC Max Drive (%).");
                    for (int i = 0; i < gTecs.Length; ++i)
                    {
                        // Gives st1md to st4md lines, the set-max-drive mnemonics registered in
                        // BuildDictionary.
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "st" + (i + 1).ToString() + "md {0}", gTecs[i].MaxDrive));
                    }
                    sw.WriteLine();

                    sw.WriteLine("% TEC Enabled States.");
                    for (int i = 0; i < gTecs.Length; ++i)
                    {
                        // Emits etecN or dtecN, the enable and disable mnemonics registered in
                        // BuildDictionary.
                        sw.WriteLine("{0}tec" + (i + 1).ToString(), gTecs[i].Enabled ? "e" : "d");
                    }
                    sw.WriteLine();

                    sw.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    sw.WriteLine(Cdrh ? "eks" : "dks");
                    sw.WriteLine();

                    sw.WriteLine("% Direct Input Enabled State (d5vdis = disabled, e5vdis = enabled).");
                    // Uses the same e5vdis and d5vdis mnemonics that BuildDictionary registers for
                    // direct input start.
                    sw.WriteLine(DirectInput ? "e5vdis" : "d5vdis");
                    sw.WriteLine();

                    sw.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    sw.WriteLine(AutoStart ? "ea" : "da");
                    sw.WriteLine();

                    sw.WriteLine();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // On failure the message holds the exception text; on success it is set to an
                // empty string before returning true.
                message = ex.Message;
                return false;
            }
            message = string.Empty;

            return true;
        }

        /// <summary>
        /// Adds this device's commands after the base entries, keyed by CommandId, each with its
        /// mnemonic and a description. Every Get or Read entry here uses a mnemonic that ends in ?.
        /// SaveCommand writes several of these mnemonics itself (spidtecN, stecNt, stNmd, sadch,
        /// etecN and dtecN, e5vdis and d5vdis, swud, sawuc), so a change to one here needs the same
        /// change there.
        /// </summary>
        protected override void BuildDictionary()
        {
            base.BuildDictionary();
            cmdDict.Add(CommandId.GetPidForTec1, new CommandInfo("gpidtec1?", "Get PID parameters for TEC1.", true, true));
            cmdDict.Add(CommandId.GetPidForTec2, new CommandInfo("gpidtec2?", "Get PID parameters for TEC2.", true, true));
            cmdDict.Add(CommandId.GetPidForTec3, new CommandInfo("gpidtec3?", "Get PID parameters for TEC3.", true, true));
            cmdDict.Add(CommandId.GetPidForTec4, new CommandInfo("gpidtec4?", "Get PID parameters for TEC4.", true, true));

            cmdDict.Add(CommandId.SetPidForTec1, new CommandInfo("spidtec1", "Set PID parameters for TEC1.", true, true));
            cmdDict.Add(CommandId.SetPidForTec2, new CommandInfo("spidtec2", "Set PID parameters for TEC2.", true, true));
            cmdDict.Add(CommandId.SetPidForTec3, new CommandInfo("spidtec3", "Set PID parameters for TEC3.", true, true));
            cmdDict.Add(CommandId.SetPidForTec4, new CommandInfo("spidtec4", "Set PID parameters for TEC4.", true, true));

            cmdDict.Add(CommandId.SetTec1Temperature, new CommandInfo("stec1t", "Set TEC1 temperature.", true, true));
            cmdDict.Add(CommandId.SetTec2Temperature, new CommandInfo("stec2t", "Set TEC2 temperature.", true, true));
            cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3t", "Set TEC3 temperature.", true, true));
            cmdDict.Add(CommandId.SetTec4Temperature, new CommandInfo("stec4t", "Set TEC4 temperature.", true, true));

            cmdDict.Add(CommandId.GetTec1Temperature, new CommandInfo("gtec1t?", "Get TEC1 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec2Temperature, new CommandInfo("gtec2t?", "Get TEC2 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec3Temperature, new CommandInfo("gtec3t?", "Get TEC3 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec4Temperature, new CommandInfo("gtec4t?", "Get TEC4 temperature.", true, true));

            cmdDict.Add(CommandId.ReadTec1Temperature, new CommandInfo("rtec1t?", "Read TEC1 temperature.", true, true));
            cmdDict.Add(CommandId.ReadTec2Temperature, new CommandInfo("rtec2t?", "Read TEC2 temperature.", true, true));
            cmdDict.Add(CommandId.ReadTec3Temperature, new CommandInfo("rtec3t?", "Read TEC3 temperature.", true, true));
            cmdDict.Add(CommandId.ReadTec4Temperature, new CommandInfo("rtec4t?", "Read TEC4 temperature.", true, true));

            cmdDict.Add(CommandId.DisableTec1, new CommandInfo("dtec1", "Disable TEC1.", true, true));
            cmdDict.Add(CommandId.DisableTec2, new CommandInfo("dtec2", "Disable TEC2.", true, true));
            cmdDict.Add(CommandId.DisableTec3, new CommandInfo("dtec3", "Disable TEC3.", true, true));
            cmdDict.Add(CommandId.DisableTec4, new CommandInfo("dtec4", "Disable TEC4.", true, true));

            cmdDict.Add(CommandId.EnableTec1, new CommandInfo("etec1", "Enable TEC1.", true, true));
            cmdDict.Add(CommandId.EnableTec2, new CommandInfo("etec2", "Enable TEC2.", true, true));
            cmdDict.Add(CommandId.EnableTec3, new CommandInfo("etec3", "Enable TEC3.", true, true));
            cmdDict.Add(CommandId.EnableTec4, new CommandInfo("etec4", "Enable TEC4.", true, true));

            cmdDict.Add(CommandId.GetTec1EnabledState, new CommandInfo("gtec1es?", "Get TEC1 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec2EnabledState, new CommandInfo("gtec2es?", "Get TEC2 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec3EnabledState, new CommandInfo("gtec3es?", "Get TEC3 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec4EnabledState, new CommandInfo("gtec4es?", "Get TEC4 enable state.", true, true));

            cmdDict.Add(CommandId.RunTec1, new CommandInfo("rtec1", "Run TEC1.", true, true));
            cmdDict.Add(CommandId.RunTec2, new CommandInfo("rtec2", "Run TEC2.", true, true));
            cmdDict.Add(CommandId.RunTec3, new CommandInfo("rtec3", "Run TEC3.", true, true));
            cmdDict.Add(CommandId.RunTec4, new CommandInfo("rtec4", "Run TEC4.", true, true));

            cmdDict.Add(CommandId.StopTec1, new CommandInfo("stec1", "Stop TEC1.", true, true));
            cmdDict.Add(CommandId.StopTec2, new CommandInfo("stec2", "Stop TEC2.", true, true));
            cmdDict.Add(CommandId.StopTec3, new CommandInfo("stec3", "Stop TEC3.", true, true));
            cmdDict.Add(CommandId.StopTec4, new CommandInfo("stec4", "Stop TEC4.", true, true));

            // The three run/stop entries use mnemonics outside the numbered rtecN/stecN pattern
            // and pass false as their first flag, unlike the numbered TEC entries.
            cmdDict.Add(CommandId.RunStopTec2, new CommandInfo("xten", "Run/Stop TEC2.", false, true));
            cmdDict.Add(CommandId.RunStopTec3, new CommandInfo("t2en", "Run/Stop TEC3.", false, true));
            cmdDict.Add(CommandId.RunStopTec4, new CommandInfo("lten", "Run/Stop TEC4.", false, true));

            cmdDict.Add(CommandId.GetTec1RunState, new CommandInfo("gtec1rs?", "Get TEC1 run state.", true, true));
            cmdDict.Add(CommandId.GetTec2RunState, new CommandInfo("gtec2rs?", "Get TEC2 run state.", true, true));
            cmdDict.Add(CommandId.GetTec3RunState, new CommandInfo("gtec3rs?", "Get TEC3 run state.", true, true));
            cmdDict.Add(CommandId.GetTec4RunState, new CommandInfo("gtec4rs?", "Get TEC4 run state.", true, true));

            cmdDict.Add(CommandId.ReadTec1Drive, new CommandInfo("rtec1drv?", "Read TEC1 drive %.", true, true));
            cmdDict.Add(CommandId.ReadTec2Drive, new CommandInfo("rtec2drv?", "Read TEC2 drive %.", true, true));
            cmdDict.Add(CommandId.ReadTec3Drive, new CommandInfo("rtec3drv?", "Read TEC3 drive %.", true, true));
            cmdDict.Add(CommandId.ReadTec4Drive, new CommandInfo("rtec4drv?", "Read TEC4 drive %.", true, true));

            cmdDict.Add(CommandId.SetTec1MaxDrive, new CommandInfo("st1md", "Set TEC1 max drive (0-100%).", true, true));
            cmdDict.Add(CommandId.SetTec2MaxDrive, new CommandInfo("st2md", "Set TEC2 max drive (0-100%).", true, true));
            cmdDict.Add(CommandId.SetTec3MaxDrive, new CommandInfo("st3md", "Set TEC3 max drive (0-100%).", true, true));
            cmdDict.Add(CommandId.SetTec4MaxDrive, new CommandInfo("st4md", "Set TEC4 max drive (0-100%).", true, true));

            cmdDict.Add(CommandId.GetTec1MaxDrive, new CommandInfo("gt1md?", "Get TEC1 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec2MaxDrive, new CommandInfo("gt2md?", "Get TEC2 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec3MaxDrive, new CommandInfo("gt3md?", "Get TEC3 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec4MaxDrive, new CommandInfo("gt4md?", "Get TEC4 max drive.", true, true));

            cmdDict.Add(CommandId.SetAdChannels, new CommandInfo("sadch", "Set ADC Channel Mapping.", true, true));
            cmdDict.Add(CommandId.GetAdChannels, new CommandInfo("gadch?", "Get ADC Channel Mapping.", true, true));

            cmdDict.Add(CommandId.EnableTeclLdThresholdCalibration, new CommandInfo("et4thc", "Enable TEC 4 Threshold Calibration.", true, true));
            cmdDict.Add(CommandId.ReadTecLdThreshold, new CommandInfo("rt4th?", "Read (just calibrated) TEC 4 Threshold.", true, true));
            cmdDict.Add(CommandId.SetTecLdThreshold, new CommandInfo("st4th", "Set TEC 4 Threshold.", true, true));
            cmdDict.Add(CommandId.GetTecLdThreshold, new CommandInfo("gt4th?", "Get TEC 4 Threshold.", true, true));
            cmdDict.Add(CommandId.GetTecLdDefaultThreshold, new CommandInfo("gt4dth?", "Get TEC 4 Default Threshold.", true, true));

            cmdDict.Add(CommandId.WriteFactoryDefaultLaserInfo, new CommandInfo("@wfdli", "Write factory default laser info.", true, true));

            // These two entries pass a fifth argument, true, to CommandInfo, as do the two
            // constant-power entries further down.
            cmdDict.Add(CommandId.Disable5VDirectInputStart, new CommandInfo("d5vdis", "Disable 5V direct input start.", true, true, true));
            cmdDict.Add(CommandId.Enable5VDirectInputStart, new CommandInfo("e5vdis", "Enable 5V direct input start.", true, true, true));
            // The @cobasdr pair is registered with false for both flags, unlike the neighbouring
            // direct-input entries.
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
            // Two constant-power entries exist: ecp with flags true, true and cp with flags false,
            // false, and both pass the fifth argument as true.
            cmdDict.Add(CommandId.EnterCpMode, new CommandInfo("ecp", "Enter constant power mode.", true, true, true));
            cmdDict.Add(CommandId.EnterCpMode2, new CommandInfo("cp", "Enter constant power mode.", false, false, true));

            cmdDict.Add(CommandId.GetLaserModel, new CommandInfo("glm?", "Get laser model", true, true));
            cmdDict.Add(CommandId.SetLaserModel, new CommandInfo("slm", "Set laser model", true, true));
        }
    }
}
