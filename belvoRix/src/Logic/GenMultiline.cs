/*
 * Drives a controller that hosts up to four sub-lasers and four TECs, all reached over one serial
 * link. Every constructor chains to the four-argument one, which sets the limits and asks each of
 * slots 1 to 4 for its model with "glm?". It then builds a sub-laser object for each slot it
 * recognises and stores it in _mlLasers. Replies to the read-all and read-all-setpoints queries
 * are space-separated fields at fixed positions, which the two nested enums give. The parse
 * methods copy those fields into the TEC array and the flag properties. BuildDictionary adapts the
 * base command table to this controller, SetModulationTec swaps the TEC3 set-temperature entry at
 * run time, and SaveCommand writes the current settings out as a script of device commands.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace belvoRix.Logic
{
    public class GenMultiline : LaserCommon
    {
        /// <summary>
        /// All three shorter constructors end up in the four-argument constructor, so even this one
        /// creates a SerialHandler and sends four model queries before it returns.
        /// </summary>
        public GenMultiline()
            : this(new SerialHandler())
        { }

        /// <summary>
        /// Falls back to LaserDriver.None, LaserHead.Unknown and an empty port name.
        /// </summary>
        public GenMultiline(SerialHandler sh)
            : this(sh, LaserDriver.None, LaserHead.Unknown, "")
        { }

        public GenMultiline(LaserDriver d, LaserHead h, string portName)
            : this(new SerialHandler(), d, h, portName)
        { }

        // MDi (Multiline) has 4 TECs
        private object _tecLock = new object();
        /// <summary>
        /// Assigned in the constructor; it keeps each slot's model query paired with the sub-laser
        /// created from that same reply.
        /// </summary>
        private object _addLock;

        /// <summary>
        /// Passes 4 to the base constructor; ParseReadAllSetPointsResponse below indexes tecs[0] to
        /// tecs[3] directly, so it needs at least four entries in tecs.
        /// </summary>
        public GenMultiline(SerialHandler sh, LaserDriver d, LaserHead h, string portName)
            : base(sh, 4, d, h)
        {
            // These limits are what SaveCommand writes out later, for example "smlp 500" and "smlc
            // 5000" while they keep these starting values.
            MaxLaserPower = 500f;
            MaxLaserCalibrationPower = 1000f;
            MinLaserCurrent = 0f;
            MaxLaserCurrent = 5000f;
            IsMilliAmpere = true;
            _addLock = new object();
            LdCalibrated = true;
            _mlLasers = new Dictionary<int, LaserCommon>();
            var ml = "4";  // max of 4 lasers
            // The string "4" is parsed on every pass, so the loop runs for i = 1, 2, 3 and 4 and
            // queries slots "1" to "4" in that order.
            for (int i = 1; i <= int.Parse(ml); i++)
            {
                // get laser model, create sub lasers
                var lmn = ""; 
                var index = i.ToString();
                lock (_addLock)
                {
                    // The slot number is prefixed to the query, so slot 2 is asked "2glm?". The
                    // call blocks until a reply arrives or the 1000 limit passes, and the reply
                    // text goes straight to CreateSubLaser.
                    lmn = serialHandler.SendCommandAndWaitForResponse(index + "glm?", 1000d);
                    CreateSubLaser(sh, d, h, index, lmn);
                }
            }
        }

        /// <summary>
        /// Turns one slot's model reply into a sub-laser. The slot string is parsed back to an int
        /// key, and if it does not parse, nothing is stored. A reply containing neither "MLD" nor
        /// "DPL" stores nothing either, so _mlLasers can hold fewer than four entries and its keys
        /// can have gaps, for example only 1 and 3.
        /// </summary>
        private void CreateSubLaser(SerialHandler sh, LaserDriver d, LaserHead h, string index, string lmn)
        {
            int i = 1;
            if (int.TryParse(index, out i))
            {
                LaserCommon newLaser = null;
                // "MLD" is tested first, so a reply that contains both markers yields a
                // MultilineMLD. Each sub-laser receives this object as its parent along with the
                // shared SerialHandler.
                if (lmn.Contains("MLD"))
                {
                    newLaser = new MultilineMLD(sh, this, d, LaserHead.Head_MLD, index);
                }
                else if (lmn.Contains("DPL"))
                {
                    newLaser = new MultilineDPL(sh, this, d, LaserHead.Head_MDPL, index);
                }
                else
                {
                    newLaser = null;
                }
                // The indexer overwrites any laser already stored under the same slot key instead
                // of throwing.
                if (newLaser != null)
                {
                    _mlLasers[i] = newLaser;
                }
            }
        }

        /// <summary>
        /// Updates live readings from the read-all reply. The reply is split on single spaces, so a
        /// doubled space adds an empty field and changes the count.
        /// </summary>
        protected override void ParseReadAllResponse(string resp)
        {
            string[] ds = resp.Split(' ');
            // Any count other than 21 is ignored silently and every value keeps its previous
            // reading. ReadAllOffset runs from 0 to 20, which is why 21 fields are required.
            if (ds.Length == 21)
            {
                for (int i = 0; i < tecs.Length; i++)
                    ParseReadTempResponse(ds[(int)ReadAllOffset.TEC_TEMP + i], i);

                for (int j = 0; j < tecs.Length; j++)
                    ParseReadDriveResponse(ds[(int)ReadAllOffset.TEC_DRIVE + j], j);

                int x;
                // If this field does not parse, LedBits keeps its old value, and the two flags
                // below are derived from that stale value.
                if (int.TryParse(ds[(int)ReadAllOffset.LED_BITS], out x))
                {
                    LedBits = x;
                }
                // Bit 2 (value 4) gives the enabled state and bit 8 (value 0x100) gives the
                // interlock; for example LedBits = 260 (0x104) sets both to true, while LedBits =
                // 4 sets only LaserEnabled.
                LaserEnabled = ((LedBits & 4) > 0) ? true : false;
                Interlock = ((LedBits & 0x100) > 0) ? true : false;

                // Fields 9 to 12 carry per-TEC fault codes. A fault field that does not parse
                // leaves that TEC's previous Fault value, and each write happens under valueLock.
                int f = 0;
                for (int i = 0; i < tecs.Length; i++)
                {
                    lock (valueLock)
                    {
                        if (int.TryParse(ds[(int)ReadAllOffset.TEC_FAULT + i], out f))
                        {
                            tecs[i].Fault = f;
                        }
                    }
                }

                for (int i = 0; i < tecs.Length; i++)
                    ParseReadTecRunningResponse(ds[(int)ReadAllOffset.TEC_RUNNING + i], i);

                int j2 = 0;
                // The device's mode is kept only while AutoStart or ForcedAutoStart is set;
                // otherwise AutoStartMode is forced to 0. Both flags come from the set-points
                // reply, so that reply has to be parsed first for this to reflect the device.
                if (int.TryParse(ds[(int)ReadAllOffset.AUTOSTART_MODE], out j2))
                {
                    if (!(AutoStart || ForcedAutoStart))
                        AutoStartMode = 0;
                    else
                        AutoStartMode = j2;
                }

                int k = 0;
                if (int.TryParse(ds[(int)ReadAllOffset.KEY_SWITCH_ST], out k))
                {
                    // Convert.ToBoolean treats any nonzero integer as true, so 2 counts as on as
                    // well as 1.
                    KeySwitchState = Convert.ToBoolean(k);
                }

                // This reuses the variable from the TEC fault loop; a failed parse leaves
                // LaserFault unchanged.
                if (int.TryParse(ds[(int)ReadAllOffset.LASER_FAULT], out f))
                {
                    LaserFault = f;
                }

                float boardTemp;
                ParseFloatResponse(ds[(int)ReadAllOffset.BOARD_TEMP], out boardTemp, -273.16f);
                BoardTemp = boardTemp;
            }
        }

        /// <summary>
        /// Updates set points and configuration flags from the read-all-setpoints reply. Like the
        /// read-all parser, it splits on single spaces and ignores the whole reply unless it has
        /// exactly 20 fields, which matches offsets 0 to 19 in ReadAllSetPointsOffset.
        /// </summary>
        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            string[] ds = resp.Split(' ');
            if (ds.Length == 20)
            {
                for (int i = 0; i < tecs.Length; i++)
                    ParseGetTempResponse(ds[(int)ReadAllSetPointsOffset.TEC_TEMP_SETPOINT + i], i);

                int flags1 = 0;
                // int.TryParse sets flags1 to 0 when the field fails to parse, so a garbled field
                // marks all four TECs disabled instead of leaving them as they were.
                int.TryParse(ds[(int)ReadAllSetPointsOffset.FLAG_1], out flags1);
                lock (tecs.SyncRoot)
                {
                    // Bits 0 to 3 map to TEC1 to TEC4; for example flags1 = 5 (binary 0101)
                    // enables TEC1 and TEC3 and disables TEC2 and TEC4.
                    tecs[0].Enabled = ((flags1 & 1) != 0);
                    tecs[1].Enabled = ((flags1 & 2) != 0);
                    tecs[2].Enabled = ((flags1 & 4) != 0);
                    tecs[3].Enabled = ((flags1 & 8) != 0);
                }

                int flags2 = 0;
                // As with flags1, a failed parse yields 0 and clears all four flags. For example,
                // flags2 = 6 sets Cdrh and AutoStart and clears DirectInput and ForcedAutoStart.
                int.TryParse(ds[(int)ReadAllSetPointsOffset.FLAG_2], out flags2);
                DirectInput = ((flags2 & 1) != 0);
                Cdrh = ((flags2 & 2) != 0);
                AutoStart = ((flags2 & 4) != 0);
                ForcedAutoStart = ((flags2 & 8) != 0);

                // Each TEC takes three consecutive fields starting at 6 + 3*i: TEC1 reads fields 6
                // to 8 and TEC4 reads fields 15 to 17, which ends just before TEC_DELTA at 18.
                for (int i = 0; i < tecs.Length; i++)
                    ParseGetPidResponse(ds, (int)ReadAllSetPointsOffset.TEC_PID + (i * 3), i);

                ParseGetDeltaTempResponse(ds[(int)ReadAllSetPointsOffset.TEC_DELTA]);

                ParseGetWarmUpTimeResponse(ds[(int)ReadAllSetPointsOffset.LASER_WARMUP_DELAY]);
            }
        }

        // param0 resp - Operation mode return values are: 0 = Constant current, 1 = Constant power, 2 = Modulation.
        public override void ParseGetOperationModeResonse(string resp)
        {
            // A reply that does not parse becomes 0 and so selects constant current; a parsed
            // value other than 0, 1 or 2, such as 3, leaves all three mode flags as they were.
            int opMode;
            int.TryParse(resp, out opMode);
            if (opMode == 0)
            {
                ConstantCurrent = true;
                ConstantPower = false;
                Modulation = false;
            }
            else if (opMode == 1)
            {
                ConstantCurrent = false;
                ConstantPower = true;
                Modulation = false;
            }
            else if (opMode == 2)
            {
                ConstantCurrent = false;
                ConstantPower = false;
                Modulation = true;
            }
        }

        /// <summary>
        /// Runs the poll cycle and adds this controller's own queries to it.
        /// </summary>
        protected override void timerComm_Tick(object sender, EventArgs e)
        {
            // A tick that is already queued can still arrive after the timer is stopped; this
            // check makes such a late tick do nothing.
            if (!timerComm.Enabled)
                return;

            // New commands, including the base poll, are queued only when the serial queue is
            // empty. While earlier commands are still pending, the whole tick is skipped and
            // polling pauses until the queue drains.
            if (serialHandler.QueueSize == 0)
            {
                // GetValues is not cleared here, so these five queries are added on every idle
                // tick for as long as it stays true.
                if (GetValues)
                {
                    SendCommand(CommandId.GetTec1MaxDrive);
                    SendCommand(CommandId.GetTec2MaxDrive);
                    SendCommand(CommandId.GetTec3MaxDrive);
                    SendCommand(CommandId.GetTec4MaxDrive);
                    SendCommand(CommandId.GetLaserModel);
                }
                base.timerComm_Tick(sender, e);
            }
        }



        /// <summary>
        /// Builds the list of parameter names for logging. For each sub-laser it adds current and
        /// power names prefixed with its LaserId, then "BoardTemp", then a temperature and a drive
        /// name for each TEC, numbered from 1. With one MLD laser, one MDPL laser and four TECs,
        /// that gives 2 + 4 + 1 + 8 = 15 names.
        /// </summary>
        public override List<string> GetParameterLogParameters()
        {
            List<string> parameters = new List<string>();
            foreach (var laser in _mlLasers.Values)
            {
                parameters.Add(laser.LaserId + "LaserCurrent");
                parameters.Add(laser.LaserId + "LaserPower");

                // Voltage names are added only for the MDPL head or a Head value of 0; MLD
                // sub-lasers contribute just current and power.
                if (laser.Head == LaserHead.Head_MDPL || laser.Head == 0)
                {
                    parameters.Add(laser.LaserId + "LaserDiodeVoltage");
                    parameters.Add(laser.LaserId + "PhotoDiodeVoltage");
                }
            }
            parameters.Add("BoardTemp");
            int i = 1;
            foreach (var tec in GetTecs())
            {
                parameters.Add("Tec" + i + "Temp");
                parameters.Add("Tec" + i + "Drive");
                i++;
            }
            return parameters;
        }

        /// <summary>
        /// Points SetTec3Temperature at the modulation command "stec3tm" (no reply required) or
        /// back to "stec3t" (reply required). Callers sending that id afterwards get whichever form
        /// was set last.
        /// </summary>
        public void SetModulationTec(bool mod)
        {
            lock (_tecLock)
            {
                // Removing first frees the key so the Add in either branch does not collide with
                // the existing entry. _tecLock makes each remove-and-add pair finish before
                // another call to this method starts.
                cmdDict.Remove(CommandId.SetTec3Temperature);
                if (mod)
                {
                    cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3tm", "Set TEC3 temperature.", /*replyRequired*/ false, false));
                }
                else
                {
                    cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3t", "Set TEC3 temperature.", /*replyRequired*/ true, true));
                }
            }
        }

        /// <summary>
        /// Adapts the base command table to this controller. It keeps the base entries, adds the
        /// per-TEC and board commands, and then strips the base's single-laser commands.
        /// </summary>
        protected override void BuildDictionary()
        {
            // The base table has to be built first, because the removals at the end act on entries
            // that the base adds.
            base.BuildDictionary();
            cmdDict.Add(CommandId.GetPidForTec1, new CommandInfo("gpidtec1?", "Get PID parameters for TEC1.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetPidForTec2, new CommandInfo("gpidtec2?", "Get PID parameters for TEC2.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetPidForTec3, new CommandInfo("gpidtec3?", "Get PID parameters for TEC3.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetPidForTec4, new CommandInfo("gpidtec4?", "Get PID parameters for TEC4.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetPidForTec1, new CommandInfo("spidtec1", "Set PID parameters for TEC1.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetPidForTec2, new CommandInfo("spidtec2", "Set PID parameters for TEC2.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetPidForTec3, new CommandInfo("spidtec3", "Set PID parameters for TEC3.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetPidForTec4, new CommandInfo("spidtec4", "Set PID parameters for TEC4.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.SetTec1Temperature, new CommandInfo("stec1t", "Set TEC1 temperature.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetTec2Temperature, new CommandInfo("stec2t", "Set TEC2 temperature.", /*replyRequired*/ true, true));
            // This is the starting entry for the TEC3 set point; SetModulationTec replaces it
            // later with the "stec3tm" form or restores this one.
            cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3t", "Set TEC3 temperature.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetTec4Temperature, new CommandInfo("stec4t", "Set TEC4 temperature.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetTec3ModTemperature, new CommandInfo("stec3tm", "Set TEC3 (mod) temperature.", /*replyRequired*/ false, false));

            cmdDict.Add(CommandId.GetTec1Temperature, new CommandInfo("gtec1t?", "Get TEC1 temperature.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec2Temperature, new CommandInfo("gtec2t?", "Get TEC2 temperature.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec3Temperature, new CommandInfo("gtec3t?", "Get TEC3 temperature.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec4Temperature, new CommandInfo("gtec4t?", "Get TEC4 temperature.", /*replyRequired*/ true, true));
            // The modulation TEC3 set and get entries are registered with both flags false, unlike
            // the regular TEC3 commands beside them.
            cmdDict.Add(CommandId.GetTec3ModTemperature, new CommandInfo("gtec3tm?", "Get TEC3 (mod) temperature.", /*replyRequired*/ false, false));

            cmdDict.Add(CommandId.ReadTec1Temperature, new CommandInfo("rtec1t?", "Read TEC1 temperature.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.ReadTec2Temperature, new CommandInfo("rtec2t?", "Read TEC2 temperature.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.ReadTec3Temperature, new CommandInfo("rtec3t?", "Read TEC3 temperature.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.ReadTec4Temperature, new CommandInfo("rtec4t?", "Read TEC4 temperature.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.DisableTec1, new CommandInfo("dtec1", "Disable TEC1.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.DisableTec2, new CommandInfo("dtec2", "Disable TEC2.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.DisableTec3, new CommandInfo("dtec3", "Disable TEC3.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.DisableTec4, new CommandInfo("dtec4", "Disable TEC4.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.EnableTec1, new CommandInfo("etec1", "Enable TEC1.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.EnableTec2, new CommandInfo("etec2", "Enable TEC2.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.EnableTec3, new CommandInfo("etec3", "Enable TEC3.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.EnableTec4, new CommandInfo("etec4", "Enable TEC4.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.GetTec1EnabledState, new CommandInfo("gtec1es?", "Get TEC1 enable state.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec2EnabledState, new CommandInfo("gtec2es?", "Get TEC2 enable state.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec3EnabledState, new CommandInfo("gtec3es?", "Get TEC3 enable state.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec4EnabledState, new CommandInfo("gtec4es?", "Get TEC4 enable state.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.RunTec1, new CommandInfo("rtec1", "Run TEC1.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.RunTec2, new CommandInfo("rtec2", "Run TEC2.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.RunTec3, new CommandInfo("rtec3", "Run TEC3.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.RunTec4, new CommandInfo("rtec4", "Run TEC4.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.StopTec1, new CommandInfo("stec1", "Stop TEC1.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.StopTec2, new CommandInfo("stec2", "Stop TEC2.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.StopTec3, new CommandInfo("stec3", "Stop TEC3.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.StopTec4, new CommandInfo("stec4", "Stop TEC4.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.GetTec1RunState, new CommandInfo("gtec1rs?", "Get TEC1 run state.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec2RunState, new CommandInfo("gtec2rs?", "Get TEC2 run state.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec3RunState, new CommandInfo("gtec3rs?", "Get TEC3 run state.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec4RunState, new CommandInfo("gtec4rs?", "Get TEC4 run state.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.ReadTec1Drive, new CommandInfo("rtec1drv?", "Read TEC1 drive %.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.ReadTec2Drive, new CommandInfo("rtec2drv?", "Read TEC2 drive %.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.ReadTec3Drive, new CommandInfo("rtec3drv?", "Read TEC3 drive %.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.ReadTec4Drive, new CommandInfo("rtec4drv?", "Read TEC4 drive %.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.SetTec1MaxDrive, new CommandInfo("st1md", "Set TEC1 max drive (0-100%).", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetTec2MaxDrive, new CommandInfo("st2md", "Set TEC2 max drive (0-100%).", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetTec3MaxDrive, new CommandInfo("st3md", "Set TEC3 max drive (0-100%).", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetTec4MaxDrive, new CommandInfo("st4md", "Set TEC4 max drive (0-100%).", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.GetTec1MaxDrive, new CommandInfo("gt1md?", "Get TEC1 max drive.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec2MaxDrive, new CommandInfo("gt2md?", "Get TEC2 max drive.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec3MaxDrive, new CommandInfo("gt3md?", "Get TEC3 max drive.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetTec4MaxDrive, new CommandInfo("gt4md?", "Get TEC4 max drive.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.SetWarmUpDelay, new CommandInfo("swud", "Set warm up delay.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetWarmUpDelay, new CommandInfo("gwud?", "Get warm up delay.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.ReadTec1Ntc, new CommandInfo(":ntc1?", "Read Tec 1 Ntc.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.ReadTec2Ntc, new CommandInfo(":ntc2?", "Read Tec 2 Ntc.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.ReadTec3Ntc, new CommandInfo(":ntc3?", "Read Tec 3 Ntc.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.ReadTecldNtc, new CommandInfo(":ntc4?", "Read Tec 4 Ntc.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.WriteTec1Ctrl, new CommandInfo(":tec1ctrl", "Set Tec 1 Control.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.WriteTec2Ctrl, new CommandInfo(":tec2ctrl", "Set Tec 2 Control.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.WriteTec3Ctrl, new CommandInfo(":tec3ctrl", "Set Tec 3 Control.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.WriteTecldCtrl, new CommandInfo(":tecldctrl", "Set Tec Ld Control.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.WriteTEC1ENA, new CommandInfo(":tec1ena", "Set Tec 1 enabled.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.WriteTEC2ENA, new CommandInfo(":tec2ena", "Set Tec 2 enabled.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.WriteTEC3ENA, new CommandInfo(":tec3ena", "Set TecC 3 enabled.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.WriteTECldENA, new CommandInfo(":tec4ena", "Set Tec 4 enabled.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.Disable5VDirectInputStart, new CommandInfo("d5vdis", "Disable 5V direct input start.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.Enable5VDirectInputStart, new CommandInfo("e5vdis", "Enable 5V direct input start.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.EnableDisableDirectInput, new CommandInfo("@cobasdr", "Enable/disable direct control.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetDirectInputEnableState, new CommandInfo("gdies?", "Get direct input enable state.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetDirectInputEnableState2, new CommandInfo("@cobasdr?", "Get direct control enable state.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.SetTec1Offset, new CommandInfo("o1", "Set Tec 1 offset.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetTec2Offset, new CommandInfo("o2", "Set Tec 2 offset.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetTec3Offset, new CommandInfo("o3", "Set Tec 3 offset.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetTec4Offset, new CommandInfo("o4", "Set Tec 4 offset.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.ReadAllJSON, new CommandInfo("rajson?", "Read all JSON", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.ReadAllSetPointsJSON, new CommandInfo("raspjson?", "Read all setpoints JSON", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.SetBaud, new CommandInfo("sb", "Set baud rate", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.ReadBoardTemp, new CommandInfo("rbtmp?", "Read board temperature.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.GetRemoteOnDetect, new CommandInfo("grod?", "Get remote on detect.", /*replyRequired*/ true, true));

            cmdDict.Add(CommandId.GetBoardTempThreshold, new CommandInfo("gbtempth?", "Get board temperature threshold.", /*replyRequired*/ true, true));
            cmdDict.Add(CommandId.SetBoardTempThreshold, new CommandInfo("sbtempth", "Set board temperature threshold.", /*replyRequired*/ true, true));

            // The laser model query is registered without a required reply; this is the entry that
            // timerComm_Tick sends through SendCommand(CommandId.GetLaserModel). The constructor
            // sends its slot-prefixed form directly through the serial handler.
            cmdDict.Add(CommandId.GetLaserModel, new CommandInfo("glm?", "Get laser model", /*replyRequired*/ false, false));
            cmdDict.Add(CommandId.SetLaserModel, new CommandInfo("slm", "Set laser model", /*replyRequired*/ true, true));

            // remove basic laser commands
            cmdDict.Remove(CommandId.EnterCcMode);
            // After these removals, the listed ids have no entry in this object's table, so
            // current, power, calibration and laser PID commands are not available at this level.
            cmdDict.Remove(CommandId.EnterCcMode2);
            cmdDict.Remove(CommandId.EnterCpMode);
            cmdDict.Remove(CommandId.EnterCpMode2);
            cmdDict.Remove(CommandId.SetLaserCurrent);
            cmdDict.Remove(CommandId.SetLaserPower);
            cmdDict.Remove(CommandId.SetLaserPowerW);
            cmdDict.Remove(CommandId.SetLaserPowerW2);
            cmdDict.Remove(CommandId.ReadLaserCurrent);
            cmdDict.Remove(CommandId.ReadLaserCurrent2);
            cmdDict.Remove(CommandId.ReadLaserPower);
            cmdDict.Remove(CommandId.ReadLaserPowerW);
            cmdDict.Remove(CommandId.GetLaserCurrent);
            cmdDict.Remove(CommandId.GetLaserPower);
            cmdDict.Remove(CommandId.GetLaserPowerW);
            cmdDict.Remove(CommandId.GetLaserPowerW2);
            cmdDict.Remove(CommandId.SpecialCommand);
            cmdDict.Remove(CommandId.CalibrateLdCurr);
            cmdDict.Remove(CommandId.EnableCalibrateLdCurr);
            cmdDict.Remove(CommandId.GetCalibrateLdCurr);
            cmdDict.Remove(CommandId.SetIpLogCurrent);
            cmdDict.Remove(CommandId.SetCalPointWattVolt);
            cmdDict.Remove(CommandId.GetCalPointWattVolt);
            cmdDict.Remove(CommandId.CalibrateWattsPerVolt);
            cmdDict.Remove(CommandId.SetCalPointAmpsVolt);
            cmdDict.Remove(CommandId.GetCalPointAmpsVolt);
            cmdDict.Remove(CommandId.CalibrateAmpsPerVolt);
            cmdDict.Remove(CommandId.SetLaserPid);
            cmdDict.Remove(CommandId.GetLaserPid);
            cmdDict.Remove(CommandId.SysRes);
            cmdDict.Remove(CommandId.EnableDebugMessages);
        }

        /// <summary>
        /// Setting GetValues makes the next idle timer tick queue the max-drive and laser-model
        /// queries as well as the base poll.
        /// </summary>
        public override void EnableAutoStart()
        {
            SendCommand(CommandId.EnableAutostart);
            GetValues = true;
        }

        /// <summary>
        /// Sets GetValues for the same reason as EnableAutoStart.
        /// </summary>
        public override void DisableAutoStart()
        {
            SendCommand(CommandId.DisableAutostart);
            GetValues = true;
        }

        /// <summary>
        /// Writes the current settings as a command script: lines starting with '%' are comments
        /// and every other line is a device command with its value. It returns true with an empty
        /// message on success. Any exception is caught, and the method then returns false with the
        /// exception's message; by that point part of the file may already have been written.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            try
            {
                // This StreamWriter constructor replaces any existing file at the path instead of
                // appending to it.
                using (StreamWriter sw = new StreamWriter(commandFilePath))
                {
                    // All four TEC loops below read from this one array, so the PID, temperature,
                    // max-drive and enabled lines are taken from the same snapshot.
                    Tec[] tecsCopy = GetTecs();

                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Laser Driver Settings");
                    sw.WriteLine("%");
                    // These header lines are formatted with the current culture, so the date text
                    // depends on the machine's settings.
                    sw.WriteLine("%  Device Serial Number: {0}", SerialNumber);
                    sw.WriteLine("%");
                    sw.WriteLine("%  Date: {0}", DateTime.Now);
                    sw.WriteLine("%");
                    sw.WriteLine("%----------------------------------------------------------------");
                    
                    sw.WriteLine();
                    sw.WriteLine("% Set max laser diode current.");
                    // Setting values are formatted with en-US so the decimal separator is always
                    // '.'; for example a value of 12.5 is written as "12.5" even where the local
                    // culture would write "12,5".
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlc {0}", MaxLaserCurrent));

                    sw.WriteLine();
                    sw.WriteLine("% Laser PID settings.");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "slpid {0} {1}", LdKp, LdKi));

                    sw.WriteLine();
                    sw.WriteLine("% Maximum laser power (mW).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "smlp {0}", MaxLaserPower));

                    sw.WriteLine();
                    sw.WriteLine("% Laser Current Set Point (mA).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "slc {0}", LaserCurrentSetPoint));

                    sw.WriteLine();
                    sw.WriteLine("% Laser Power Set Point (mW).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "slp {0}", LaserPowerSetPoint));

                    sw.WriteLine();
                    sw.WriteLine("% Laser Autostart Warm Up Current Set Point (mA).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "sawuc {0}", WarmUpCurrent));

                    sw.WriteLine();
                    sw.WriteLine("% Laser Warm Up Delay setting (s).");
                    sw.WriteLine(string.Format(new CultureInfo("en-US"), "swud {0}", WarmUpTime));

                    sw.WriteLine();
                    sw.WriteLine("% TEC delta setting (C).");
                    // Formats the value itself with en-US rather than through string.Format, but
                    // the result has the same '.' separator.
                    sw.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% TEC PID Settings.");
                    // Writes one line per TEC with Kp, Ki and Kd in that order, numbered from 1,
                    // for example "spidtec2 1.5 0.2 0".
                    for (int i = 0; i < tecsCopy.Length; i++)
                        sw.WriteLine("spidtec{0} {1} {2} {3}", i + 1, tecsCopy[i].Kp.ToString(new CultureInfo("en-US")), tecsCopy[i].Ki.ToString(new CultureInfo("en-US")), tecsCopy[i].Kd.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% TEC Temperature Set Points (C).");
                    // The name is built from the 1-based index, giving "stec1t" to "stec4t". TEC3
                    // always uses the regular "stec3t" form here, whichever form SetModulationTec
                    // has selected.
                    for (int i = 0; i < tecsCopy.Length; i++)
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "stec" + (i + 1) + "t {0}", tecsCopy[i].Temp));

                    sw.WriteLine();
                    sw.WriteLine("% TEC Max Drive (%).");
                    for (int i = 0; i < tecsCopy.Length; i++)
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "st" + (i + 1) + "md {0}", tecsCopy[i].MaxDrive));
                    
                    sw.WriteLine();
                    sw.WriteLine("% TEC Enabled States.");
                    // The prefix selects the command: an enabled TEC 2 gives "etec2" and a
                    // disabled one gives "dtec2".
                    for (int i = 0; i < tecsCopy.Length; i++)
                        sw.WriteLine("{0}tec" + (i + 1), tecsCopy[i].Enabled ? "e" : "d");

                    sw.WriteLine();
                    sw.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    sw.WriteLine(Cdrh ? "eks" : "dks");

                    sw.WriteLine();
                    sw.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    sw.WriteLine(AutoStart ? "ea" : "da");
                    sw.WriteLine();

                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // The message is set on both paths because it is an out parameter.
                message = ex.Message;
                return false;
            }
            message = string.Empty;
            return true;
        }

        /// <summary>
        /// Gives the position of each field in the 21-field read-all reply. Each TEC group takes
        /// four slots, so TEC_DRIVE, TEC_FAULT and TEC_RUNNING begin four apart from the group
        /// before them. Adding or moving a field means changing the length check in
        /// ParseReadAllResponse as well.
        /// </summary>
        enum ReadAllOffset
        {
            TEC_TEMP = 0,
            TEC_DRIVE = 4,
            LED_BITS = 8,
            TEC_FAULT = 9,
            TEC_RUNNING = 13,
            AUTOSTART_MODE = 17,
            KEY_SWITCH_ST = 18,
            LASER_FAULT = 19,
            BOARD_TEMP = 20
        };

        /// <summary>
        /// Gives the position of each field in the 20-field read-all-setpoints reply. TEC_PID
        /// covers 12 fields (three per TEC) from 6 to 17, which is why TEC_DELTA is at 18; the
        /// length check in ParseReadAllSetPointsResponse depends on LASER_WARMUP_DELAY being the
        /// last field, at 19.
        /// </summary>
        enum ReadAllSetPointsOffset
        {
            TEC_TEMP_SETPOINT = 0,
            FLAG_1 = 4,
            FLAG_2 = 5,
            TEC_PID = 6,
            TEC_DELTA = 18,
            LASER_WARMUP_DELAY = 19
        };

    }
}
