/*
 * Drives a four-channel multiline laser controller over a serial link. It discovers one sub-laser
 * per channel at setup and decodes TEC, LED, key-switch and autostart state from space-separated
 * status replies. The constructor sets limits and autostart mappings, then
 * OnSetupWithSerialHandler queries indices 1 to 4 and registers an MLD or DPL sub-laser for each
 * recognised reply. The read-all and set-points parsers read fields at fixed offsets. The
 * set-points parser fills AutoStart and ForcedAutoStart, which the read-all parser checks before
 * it reports the autostart state. BuildDictionary fixes the command set, SetModulationTec swaps
 * the TEC3 set command, and SaveCommand writes the current settings as a replayable command
 * script.
 */
using System;
using System.Collections.Generic;

namespace belvoRix.Logic.Lasers {
    /// <summary>
    /// Represents an gen multiline laser.
    /// </summary>
    public class GenMultiline : Laser {
        /// <summary>
        /// Field positions in the space-separated read-all reply. Per-TEC values sit in consecutive
        /// blocks, one field per TEC. With four TECs the temperatures fill 0–3, drives 4–7, faults
        /// 9–12 and running states 13–16, which gives the 21 fields that ParseReadAllResponse
        /// requires.
        /// </summary>
        private enum ReadAllOffset {
            TEC_TEMP = 0, // offset to tec temp.
            TEC_DRIVE = 4, // offset to tec drive.
            LED_BITS = 8, // 'shining' and 'interlock closed' LED bits.
            TEC_FAULT = 9, // offset to tec fault.
            TEC_RUNNING = 13, // offset to tec running state.
            AUTOSTART_MODE = 17, // offset to autostart mode.
            KEY_SWITCH_ST = 18, // offset to key switch state.
            LASER_FAULT = 19, // offset to laser fault.
            BOARD_TEMP = 20, // offset to board temp.
        }
        // ReadAllSetPoints response values.
        private enum ReadAllSetPointsOffset {
            TEC_TEMP_SETPOINT = 0, // offset to tec temp set points.
            /// <summary>
            /// FLAG_1 carries one enable bit per TEC and FLAG_2 carries the direct input, CDRH,
            /// autostart and forced autostart bits; both are decoded in
            /// ParseReadAllSetPointsResponse.
            /// </summary>
            FLAG_1 = 4, // offset to flag 1.
            FLAG_2 = 5, // offset to flag 2.
            /// <summary>
            /// TEC_PID starts a block of three values per TEC, so with four TECs it covers fields 6
            /// to 17. The delta and warm-up fields at 18 and 19 then bring the count to the 20 that
            /// the parser checks for.
            /// </summary>
            TEC_PID = 6, // offset to tec pid settings.
            TEC_DELTA = 18, // offset to tec delta.
            LASER_WARMUP_DELAY = 19, // offset to laser warmup delay.
        }
        /// <summary>
        /// Serializes the model query, sub-laser creation and registration for each index in
        /// OnSetupWithSerialHandler.
        /// </summary>
        private object _addLock;
        /// <summary>
        /// Held by SetModulationTec while it removes and re-adds the TEC3 set command, so the swap
        /// is one step for any code that takes the same lock.
        /// </summary>
        object _tecLock = new object();
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="laserType">Laser type.</param>
        public GenMultiline(LaserType laserType)
            : base(laserType, 4) {
            // Power and current limits for the controller as a whole; IsMilliAmpere is set
            // together with a 0 to 5000 current range.
            MaxLaserPower = 500;
            MaxLaserCalibrationPower = 1000;
            MinLaserCurrent = 0;
            MaxLaserCurrent = 5000;
            IsMilliAmpere = true;
            _addLock = new object();
            LdCalibrated = true;
            // Filled by CreateSubLaser, keyed by channel index 1 to 4, and enumerated by
            // GetParameterLogParameters to build per-sub-laser log names.
            _mlLasers = new Dictionary<int, Laser>();

            // Raw autostart codes 0 to 8 from the controller map to generic stages. Both 0 and 8
            // map to off, and the read-all parser forces code 0 when neither autostart flag is
            // set.
            MapAutostartStateToStereotype(0, AutostartStateStereotype.off);
            MapAutostartStateToStereotype(1, AutostartStateStereotype.wait_tec);
            MapAutostartStateToStereotype(2, AutostartStateStereotype.wait_key);
            MapAutostartStateToStereotype(3, AutostartStateStereotype.warmup);
            MapAutostartStateToStereotype(4, AutostartStateStereotype.completed);
            MapAutostartStateToStereotype(5, AutostartStateStereotype.fault);
            MapAutostartStateToStereotype(6, AutostartStateStereotype.aborted);
            MapAutostartStateToStereotype(7, AutostartStateStereotype.wait_remote);
            MapAutostartStateToStereotype(8, AutostartStateStereotype.off);
        }

        /// <summary>
        /// Stuff to be done once the serial handler is setup.
        /// </summary>
        protected override void OnSetupWithSerialHandler() {
            // Each index is prefixed to "glm?", so index 2 is queried with "2glm?". The reply is
            // awaited synchronously, with 1000 as the timeout argument, before the next index is
            // queried.
            for (var i = 1; i <= 4; i++) {
                string partNumber;
                lock (_addLock) {
                    partNumber = serialHandler.SendCommandAndWaitForResponse($"{i}glm?", 1000);
                    // A reply naming no known type yields null, so that index gets no sub-laser
                    // and the null-conditional call skips setup for it.
                    var sl = CreateSubLaser(i, partNumber);
                    // Each sub-laser is set up with the same serial handler as this controller.
                    sl?.SetupWith(serialHandler);
                }
            }
        }

        /// <summary>
        /// Chooses the sub-laser type by a case-sensitive substring match on the model reply. "MLD"
        /// is tested first, so a reply holding both "MLD" and "DPL" gives MultilineMLD. For
        /// example, a reply containing "DPL" at index 3 stores a MultilineDPL under key 3.
        /// </summary>
        private Laser CreateSubLaser(int index, string mlSerialNumber) {
            Laser laser = null;
            if (mlSerialNumber.Contains("MLD")) {
                laser = new MultilineMLD(this, index);
            } else if (mlSerialNumber.Contains("DPL")) {
                laser = new MultilineDPL(this, index);
            } else {
                laser = null;
            }
            if (laser != null) {
                // The indexer replaces any sub-laser already stored for this index instead of
                // throwing as Dictionary.Add would, so repeated setup leaves one entry per index.
                _mlLasers[index] = laser;
            }
            return laser;
        }

        /// <summary>
        /// Parse the read all response.
        /// </summary>
        /// <param name="resp">The response as a string.</param>
        protected override void ParseReadAllResponse(string resp) {
            // A reply with any field count other than 21 is ignored entirely, and every previous
            // value stays as it was.
            string[] strArr = resp.Split(' ');
            if (strArr.Length == 21) {
                int val;
                int ledBits;
                int cdrh, fault;
                int idx;
                float boardTemp;
                // Each loop reads from its block's start offset plus the TEC index, so the
                // ReadAllOffset layout assumes four TECs. For example, TEC index 2 reads its drive
                // from field 4 + 2 = 6.
                for (var i = 0; i < tecs.Length; i++) {
                    idx = (int) ReadAllOffset.TEC_TEMP + i;
                    ParseReadTempResponse(strArr[idx], i);
                }
                for (var i = 0; i < tecs.Length; i++) {
                    idx = (int)ReadAllOffset.TEC_DRIVE + i;
                    ParseReadDriveResponse(strArr[idx], i);
                }

                // If the LED field doesn't parse, LedBits keeps its previous value and the two
                // flags below are derived from that old value.
                if (int.TryParse(strArr[(int)ReadAllOffset.LED_BITS], out ledBits)) {
                    LedBits = ledBits;
                }
                // Bit 0x04 means shining and bit 0x100 means interlock closed. For example, 260
                // (0x104) sets both, while 4 sets only Shining.
                Shining = (LedBits & 0x04) > 0;
                InterlockClosed = (LedBits & 0x100) > 0;

                val = 0;
                for (var i = 0; i < tecs.Length; i++) {
                    idx = (int)ReadAllOffset.TEC_FAULT + i;
                    // Each TEC fault is written while valueLock is held, and a field that doesn't
                    // parse leaves that TEC's fault unchanged.
                    lock (valueLock) {
                        if (int.TryParse(strArr[idx], out val)) {
                            tecs[i].Fault = TecFaultFromCode(val);
                        }
                    }
                }
                for (var i = 0; i < tecs.Length; i++) {
                    idx = (int)ReadAllOffset.TEC_RUNNING + i;
                    ParseReadTecRunningResponse(strArr[idx], i);
                }
                // A non-numeric autostart field leaves AutostartStateId unchanged.
                if (int.TryParse(strArr[(int)ReadAllOffset.AUTOSTART_MODE], out fault)) {
                    // if autostart is disabled, report the state as off
                    if (!AutoStart && !ForcedAutoStart) {
                        AutostartStateId = 0;
                    } else {
                        AutostartStateId = fault;
                    }
                }
                if (int.TryParse(strArr[(int)ReadAllOffset.KEY_SWITCH_ST], out cdrh)) {
                    // Convert.ToBoolean on an int gives true for any nonzero value, so 1 and 2
                    // both set KeySwitchState true.
                    KeySwitchState = Convert.ToBoolean(cdrh);
                }
                if (int.TryParse(strArr[(int)ReadAllOffset.LASER_FAULT], out val)) {
                    LaserFault = val;
                }
                // The board temperature goes through ParseFloatResponse with -273.16f as its last
                // argument. Its result is assigned without the parse check the integer fields get.
                ParseFloatResponse(strArr[(int)ReadAllOffset.BOARD_TEMP], out boardTemp, -273.16f);
                BoardTemp = boardTemp;
            }
        }

        /// <summary>
        /// Parse the read all set points response.
        /// </summary>
        /// <param name="resp">The response as a string.</param>
        protected override void ParseReadAllSetPointsResponse(string resp) {
            // Only a 20-field reply is decoded; any other length leaves all set points unchanged.
            string[] strArr = resp.Split(' ');
            if (strArr.Length == 20) {
                int flagBits;
                for (var i = 0; i < tecs.Length; i++) {
                    ParseGetTempResponse(strArr[(int) ReadAllSetPointsOffset.TEC_TEMP_SETPOINT + i], i);
                }
                // TryParse sets its out value to 0 on failure, so an unparseable FLAG_1 field
                // marks all four TECs disabled.
                int.TryParse(strArr[(int)ReadAllSetPointsOffset.FLAG_1], out flagBits);
                lock (tecs.SyncRoot) {
                    // Bit n-1 enables TEC n. For example, a flag value of 5 (0x05) enables TEC1
                    // and TEC3 and disables TEC2 and TEC4. The fixed indices expect the array to
                    // hold four TECs.
                    tecs[0].Enabled = (flagBits & 0x01) != 0;
                    tecs[1].Enabled = (flagBits & 0x02) != 0;
                    tecs[2].Enabled = (flagBits & 0x04) != 0;
                    tecs[3].Enabled = (flagBits & 0x08) != 0;
                }
                flagBits = 0;
                int.TryParse(strArr[(int)ReadAllSetPointsOffset.FLAG_2], out flagBits);
                // FLAG_2 bits are 0x01 direct input, 0x02 CDRH, 0x04 autostart and 0x08 forced
                // autostart. For example, 12 sets only AutoStart and ForcedAutoStart. As with
                // FLAG_1, an unparseable field clears all four flags.
                DirectInput = (flagBits & 0x01) != 0;
                Cdrh = (flagBits & 0x02) != 0;
                AutoStart = (flagBits & 0x04) != 0;
                ForcedAutoStart = (flagBits & 0x08) != 0;
                for (var i = 0; i < tecs.Length; i++) {
                    // Each TEC's PID triple starts three fields after the previous one: TEC1 at 6,
                    // TEC2 at 9, TEC3 at 12 and TEC4 at 15. The whole array and the start index go
                    // to the helper.
                    ParseGetPidResponse(strArr, (int)ReadAllSetPointsOffset.TEC_PID + (i * 3), i);
                }
                ParseGetDeltaTempResponse(strArr[(int)ReadAllSetPointsOffset.TEC_DELTA]);
                ParseGetWarmUpTimeResponse(strArr[(int)ReadAllSetPointsOffset.LASER_WARMUP_DELAY]);
            }
        }

        /// <summary>
        /// Parses the GetOperationMode command response.
        /// </summary>
        /// <param name="resp">Serial response.</param>
        public override void ParseGetOperationModeResonse(string resp) {
            int opMode;
            // An unparseable reply makes TryParse yield 0, which selects constant current. Codes
            // other than 0, 1 and 2 leave all three mode flags as they were.
            int.TryParse(resp, out opMode);
            if (opMode == 0) {
                // const current.
                ConstantCurrent = true;
                ConstantPower = false;
                Modulation = false;
            } else if (opMode == 1) {
                // const power.
                ConstantCurrent = false;
                ConstantPower = true;
                Modulation = false;
            } else if (opMode == 2) {
                // modulation.
                ConstantCurrent = false;
                ConstantPower = false;
                Modulation = true;
            }
        }


        /// <summary>
        /// Timer communications tick event. Send commands to the laser.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event data.</param>
        protected override void timerComm_Tick(object sender, EventArgs e) {
            // A tick that arrives after the timer was disabled does nothing.
            if (!timerComm.Enabled) {
                return;
            }
            // If there are no commands waiting in the queue to be sent and/or waiting for responses.
            if (serialHandler.QueueSize == 0) {
                // When GetValues is set, the four TEC max-drive queries and the model query are
                // queued before the base tick adds its own commands. EnableAutoStart and
                // DisableAutoStart set GetValues.
                if (GetValues) {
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
        /// get parameters for logging
        /// </summary>
        /// <returns>the parameter list</returns>
        public override List<string> GetParameterLogParameters()
        {
            // Names follow a fixed pattern. Each sub-laser contributes its Id followed by
            // "LaserCurrent" and "LaserPower", plus diode and photodiode voltage names for MDPL
            // and MLD heads. Then come "BoardTemp" and per-TEC names numbered from 1.
            List<string> retval = new List<string>();
            foreach (Laser mll in _mlLasers.Values) {
                retval.Add(mll.Id + "LaserCurrent");
                retval.Add(mll.Id + "LaserPower");
                if (mll.Head ==LaserHead.MDPL || mll.Head == LaserHead.MLD) {
                    retval.Add(mll.Id + "LaserDiodeVoltage");
                    retval.Add(mll.Id + "PhotoDiodeVoltage");
                }
            }

            retval.Add("BoardTemp");
            int i = 1;
            // Only the TEC count matters here; for example, two TECs add "Tec1Temp", "Tec1Drive",
            // "Tec2Temp" and "Tec2Drive".
            foreach(Tec coll in GetTecs())
            {
                retval.Add($"Tec{i}Temp");
                retval.Add($"Tec{i}Drive");
                i ++;
            }
            return retval;
        }

        /// <summary>
        /// Set the tec3 range based on modulation mode (true) or not (false)
        /// </summary>
        /// <param name="mod">True for modulation mode.</param>
        public void SetModulationTec(bool mod) {
            // Dictionary.Add throws on an existing key, so the old SetTec3Temperature entry is
            // removed first, and the lock keeps the remove and add together.
            lock (_tecLock) {
                cmdDict.Remove(CommandId.SetTec3Temperature);
                if (mod) {
                    // In modulation mode the SetTec3Temperature id sends "stec3tm", the same text
                    // as the SetTec3ModTemperature entry, with both boolean flags false. Otherwise
                    // it gets back the "stec3t" entry that BuildDictionary installs.
                    cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3tm", "Set TEC3 temperature.", false, false));
                } else {
                    cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3t", "Set TEC3 temperature.", true, true));
                }
            }
        }

        /// <summary>
        /// Build the command dictionary.
        /// </summary>
        protected override void BuildDictionary() {
            // Base entries are added first. Each Add below throws ArgumentException if the base
            // already holds that id, so these ids must be new to the base dictionary.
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
            // SetModulationTec replaces this entry with the "stec3tm" command while modulation is
            // on.
            cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3t", "Set TEC3 temperature.", true, true));
            cmdDict.Add(CommandId.SetTec4Temperature, new CommandInfo("stec4t", "Set TEC4 temperature.", true, true));
            cmdDict.Add(CommandId.SetTec3ModTemperature, new CommandInfo("stec3tm", "Set TEC3 (mod) temperature.", false, false));
            cmdDict.Add(CommandId.GetTec1Temperature, new CommandInfo("gtec1t?", "Get TEC1 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec2Temperature, new CommandInfo("gtec2t?", "Get TEC2 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec3Temperature, new CommandInfo("gtec3t?", "Get TEC3 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec4Temperature, new CommandInfo("gtec4t?", "Get TEC4 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec3ModTemperature, new CommandInfo("gtec3tm?", "Get TEC3 (mod) temperature.", false, false));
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
            cmdDict.Add(CommandId.SetWarmUpDelay, new CommandInfo("swud", "Set warm up delay.", true, true));
            cmdDict.Add(CommandId.GetWarmUpDelay, new CommandInfo("gwud?", "Get warm up delay.", true, true));
            cmdDict.Add(CommandId.ReadTec1Ntc, new CommandInfo(":ntc1?", "Read Tec 1 Ntc.", true, true));
            cmdDict.Add(CommandId.ReadTec2Ntc, new CommandInfo(":ntc2?", "Read Tec 2 Ntc.", true, true));
            cmdDict.Add(CommandId.ReadTec3Ntc, new CommandInfo(":ntc3?", "Read Tec 3 Ntc.", true, true));
            cmdDict.Add(CommandId.ReadTecldNtc, new CommandInfo(":ntc4?", "Read Tec 4 Ntc.", true, true));
            cmdDict.Add(CommandId.WriteTec1Ctrl, new CommandInfo(":tec1ctrl", "Set Tec 1 Control.", true, true));
            cmdDict.Add(CommandId.WriteTec2Ctrl, new CommandInfo(":tec2ctrl", "Set Tec 2 Control.", true, true));
            cmdDict.Add(CommandId.WriteTec3Ctrl, new CommandInfo(":tec3ctrl", "Set Tec 3 Control.", true, true));
            cmdDict.Add(CommandId.WriteTecldCtrl, new CommandInfo(":tecldctrl", "Set Tec Ld Control.", true, true));
            cmdDict.Add(CommandId.WriteTEC1ENA, new CommandInfo(":tec1ena", "Set Tec 1 enabled.", true, true));
            cmdDict.Add(CommandId.WriteTEC2ENA, new CommandInfo(":tec2ena", "Set Tec 2 enabled.", true, true));
            cmdDict.Add(CommandId.WriteTEC3ENA, new CommandInfo(":tec3ena", "Set TecC 3 enabled.", true, true));
            cmdDict.Add(CommandId.WriteTECldENA, new CommandInfo(":tec4ena", "Set Tec 4 enabled.", true, true));
            cmdDict.Add(CommandId.Disable5VDirectInputStart, new CommandInfo("d5vdis", "Disable 5V direct input start.", true, true));
            cmdDict.Add(CommandId.Enable5VDirectInputStart, new CommandInfo("e5vdis", "Enable 5V direct input start.", true, true));
            cmdDict.Add(CommandId.EnableDisableDirectInput, new CommandInfo("@cobasdr", "Enable/disable direct control.", true, true));
            cmdDict.Add(CommandId.GetDirectInputEnableState, new CommandInfo("gdies?", "Get direct input enable state.", true, true));
            cmdDict.Add(CommandId.GetDirectInputEnableState2, new CommandInfo("@cobasdr?", "Get direct control enable state.", true, true));
            cmdDict.Add(CommandId.SetTec1Offset, new CommandInfo("o1", "Set Tec 1 offset.", true, true));
            cmdDict.Add(CommandId.SetTec2Offset, new CommandInfo("o2", "Set Tec 2 offset.", true, true));
            cmdDict.Add(CommandId.SetTec3Offset, new CommandInfo("o3", "Set Tec 3 offset.", true, true));
            cmdDict.Add(CommandId.SetTec4Offset, new CommandInfo("o4", "Set Tec 4 offset.", true, true));
            cmdDict.Add(CommandId.ReadAllJSON, new CommandInfo("rajson?", "Read all JSON", true, true));
            cmdDict.Add(CommandId.ReadAllSetPointsJSON, new CommandInfo("raspjson?", "Read all setpoints JSON", true, true));
            cmdDict.Add(CommandId.SetBaud, new CommandInfo("sb", "Set baud rate", true, true));
            cmdDict.Add(CommandId.ReadBoardTemp, new CommandInfo("rbtmp?", "Read board temperature.", true, true));
            cmdDict.Add(CommandId.GetRemoteOnDetect, new CommandInfo("grod?", "Get remote on detect.", true, true));
            cmdDict.Add(CommandId.GetBoardTempThreshold, new CommandInfo("gbtempth?", "Get board temperature threshold.", true, true));
            cmdDict.Add(CommandId.SetBoardTempThreshold, new CommandInfo("sbtempth", "Set board temperature threshold.", true, true));
            // GetLaserModel is one of the queries timerComm_Tick queues while GetValues is set.
            cmdDict.Add(CommandId.GetLaserModel, new CommandInfo("glm?", "Get laser model", false, false));
            cmdDict.Add(CommandId.SetLaserModel, new CommandInfo("slm", "Set laser model", true,true));
            // commands NOT in the dictionary...
            cmdDict.Remove(CommandId.EnterCcMode);
            // Dictionary.Remove returns false for an absent key rather than throwing, so an id the
            // base didn't add is simply skipped. After this, the laser current, power, calibration
            // and laser PID ids have no entry in this controller's dictionary.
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
        /// Enable autostart mode.
        /// </summary>
        public override void EnableAutoStart() {
            // Setting GetValues makes the next idle timer tick also queue the TEC max-drive and
            // laser model queries.
            SendCommand(CommandId.EnableAutostart);
            GetValues = true;
        }

        /// <summary>
        /// Disable autostart mode.
        /// </summary>
        public override void DisableAutoStart() {
            // As in EnableAutoStart, GetValues makes the next idle tick refresh the TEC max drives
            // and the model.
            SendCommand(CommandId.DisableAutostart);
            GetValues = true;
        }

        /// <summary>
        /// Save the command script file.
        /// </summary> 
        /// <param name="commandFilePath">The file path.</param>
        /// <param name="message">The error message, or empty on success.</param>
        /// <returns>True if the file was saved, or false otherwise.</returns>
        public override bool SaveCommand(string commandFilePath, out string message) {
            // Writes one controller command per setting, each preceded by a '%' comment line; the
            // StreamWriter creates the file or overwrites an existing one.
            try {
                using (var streamWriter = new System.IO.StreamWriter(commandFilePath)) {
                    // This local array shadows the tecs field, and all the TEC loops below read
                    // from this GetTecs result.
                    Tec[] tecs = GetTecs();
                    streamWriter.WriteLine("%----------------------------------------------------------------");
                    streamWriter.WriteLine("%");
                    streamWriter.WriteLine("%  Laser Driver Settings");
                    streamWriter.WriteLine("%");
                    // The serial number and date in the header are formatted with the current
                    // culture, unlike the setting lines below.
                    streamWriter.WriteLine("%  Device Serial Number: {0}", SerialNumber);
                    streamWriter.WriteLine("%");
                    streamWriter.WriteLine("%  Date: {0}", DateTime.Now);
                    streamWriter.WriteLine("%");
                    streamWriter.WriteLine("%----------------------------------------------------------------");
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% Set max laser diode current.");
                    // Each setting line is a command name plus its value; for example, a current
                    // set point of 1500 is written as "slc 1500".
                    streamWriter.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "smlc {0}", MaxLaserCurrent));
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% Laser PID settings.");
                    streamWriter.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "slpid {0} {1}", LdKp, LdKi));
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% Maximum laser power (mW).");
                    streamWriter.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "smlp {0}", MaxLaserPower));
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% Laser Current Set Point (mA).");
                    streamWriter.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "slc {0}", LaserCurrentSetPoint));
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% Laser Power Set Point (mW).");
                    streamWriter.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "slp {0}", LaserPowerSetPoint));
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% Laser Autostart Warm Up Current Set Point (mA).");
                    streamWriter.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "sawuc {0}", WarmUpCurrent));
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% Laser Warm Up Delay setting (s).");
                    streamWriter.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "swud {0}", WarmUpTime));
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% TEC delta setting (C).");
                    // The en-US culture makes the decimal point a '.' whatever the system locale
                    // is. The other values, such as the TEC set points, are formatted with it
                    // too.
                    streamWriter.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(new System.Globalization.CultureInfo("en-US")));
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% TEC PID Settings.");
                    for (int i = 0; i < tecs.Length; i++) {
                        // One line per TEC, numbered from 1, with Kp, Ki and Kd. For example, TEC2
                        // gives "spidtec2" followed by its three gains, the same command text
                        // BuildDictionary registers for SetPidForTec2.
                        streamWriter.WriteLine("spidtec{0} {1} {2} {3}", i + 1, tecs[i].Kp.ToString(new System.Globalization.CultureInfo("en-US")), tecs[i].Ki.ToString(new System.Globalization.CultureInfo("en-US")), tecs[i].Kd.ToString(new System.Globalization.CultureInfo("en-US")));
                    }
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% TEC Temperature Set Points (C).");
                    for (int i = 0; i < tecs.Length; i++) {
                        // For example, a TEC1 set point of 25.5 is written as "stec1t 25.5".
                        streamWriter.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "stec" + (i + 1).ToString() + "t {0}", tecs[i].SetPoint));
                    }
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% TEC Max Drive (%).");
                    for (int i = 0; i < tecs.Length; i++) {
                        // For example, TEC3 with a max drive of 80 is written as "st3md 80".
                        streamWriter.WriteLine(string.Format(new System.Globalization.CultureInfo("en-US"), "st" + (i + 1).ToString() + "md {0}", tecs[i].MaxDrive));
                    }
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% TEC Enabled States.");
                    for (int i = 0; i < tecs.Length; i++) {
                        // Produces "etec1" or "dtec1" style lines, the same texts as the EnableTec
                        // and DisableTec commands.
                        streamWriter.WriteLine("{0}tec" + (i + 1).ToString(), tecs[i].Enabled ? "e" : "d");
                    }
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // Cdrh is filled by the set-points parser from FLAG_2 bit 0x02.
                    streamWriter.WriteLine(Cdrh ? "eks" : "dks");
                    streamWriter.WriteLine();
                    streamWriter.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    // AutoStart is filled by the set-points parser from FLAG_2 bit 0x04.
                    streamWriter.WriteLine(AutoStart ? "ea" : "da");
                    streamWriter.WriteLine();
                    streamWriter.Close();
                }
            } catch (Exception e) {
                // Any exception while opening or writing the file is caught, message gets its text
                // and false is returned. The using block still disposes the writer, so lines
                // written before the failure may stay in the file.
                message = e.Message;
                return false;
            }
            message = string.Empty;
            return true;
        }
    }
}
