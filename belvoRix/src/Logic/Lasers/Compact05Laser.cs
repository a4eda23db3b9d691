/*
 * Drives one laser controller model over a text command set. The constructor fixes limits and maps
 * the device's autostart state numbers, and BuildDictionary registers each command's device text.
 * The timer tick queues extra polling commands ahead of the base class's own polling. Replies come
 * back as space-separated strings: ParseReadAllResponse and ParseReadAllSetPointsResponse cut them
 * at fixed offsets and pass each field to a per-value parser, which updates shared properties and
 * the TEC entries. SetModulationTec swaps one command entry at run time under its own lock.
 * SaveCommand writes the current settings to a text file as lines in the device's command syntax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.IO;

namespace belvoRix.Logic.Lasers
{
    /// <summary>
    /// This implements the Compact05 laser.
    /// </summary>
    public class Compact05Laser : Laser
    {
        /// <summary>
        /// Index positions for a "ReadAll" response string which
        /// consists of space-separated fields.
        /// </summary>
        private enum ReadAllOffset
        {
            /// <summary>
            /// Offsets jump by five between TEC groups: fields 0-4 hold one temperature per TEC
            /// slot, 5-9 the drives, 11-15 the fault codes and 16-20 the running states. TEC i
            /// reads its value at the group start plus i, so TEC index 3's fault code sits at 11 +
            /// 3 = 14.
            /// </summary>
            TEC_TEMP        = 0,
            TEC_DRIVE       = 5,
            /// <summary>
            /// LED_BITS is a single field at 10, between the drive group and the fault group.
            /// </summary>
            LED_BITS        = 10,
            TEC_FAULT       = 11,
            TEC_RUNNING     = 16,
            AUTOSTART_MODE  = 21,
            LASER_OP_MODE   = 22,
            KEY_SWITCH_ST   = 23,
            LASER_FAULT     = 24,
            BOARD_TEMP      = 25,
            LASER_DIODE_V   = 26,
            LASER_CURRENT   = 27,
            RMS_VOLTAGE     = 28,
            RMS_PERCENTAGE  = 29,
            LASER_POWER     = 30,
            LASER_PDIODE_V  = 31,
            /// <summary>
            /// LENGTH is not a field but the total field count, 32. A reply whose split length
            /// differs is ignored as a whole, so adding a field means moving LENGTH as well.
            /// </summary>
            LENGTH          = 32
        }

        /// <summary>
        /// Index positions for a "ReadAllSetPoints" response string which
        /// consists of space-separated fields.
        /// </summary>
        private enum ReadAllSetPointsOffset
        {
            /// <summary>
            /// Temperature set points take fields 0-4. PIDs take 5-19, with three consecutive
            /// fields per TEC, so TEC index 2 starts at 5 + 2*3 = 11. The remaining fields 20-26
            /// hold one value each.
            /// </summary>
            TEC_TEMP            = 0,
            TEC_PID             = 5,
            /// <summary>
            /// TEC_ENABLED is one integer bit mask covering every TEC, not one field per TEC.
            /// </summary>
            TEC_ENABLED         = 20,
            AUTOSTART_FLAGS     = 21,
            LASER_CURRENT       = 22,
            LASER_POWER         = 23,
            LASER_WARMUP_CURRENT= 24,
            LASER_WARMUP_DELAY  = 25,
            TEC_DELTA           = 26,
            /// <summary>
            /// Field count of a valid set-points reply, 27; as with ReadAll, a reply of any other
            /// length is dropped whole.
            /// </summary>
            LENGTH              = 27
        }


        /// <summary>
        /// Object used for locking during adding lasers.
        /// </summary>
        private object _addLock;
        /// <summary>
        /// Used only by SetModulationTec, to guard the swap of the TEC3 set-temperature entry.
        /// </summary>
        private object _tecLock = new object(); 

        /// <summary>
        /// Constructor.
        /// </summary>
        public Compact05Laser(LaserType laserType)
            : base(laserType, 5)
        {
            // Power limits are in mW, matching the unit SaveCommand writes in its header for the
            // power limit; current limits run from 0 to 5000.
            MaxLaserPower = 3000F;
            MaxLaserCalibrationPower = 3000F;
            MinLaserCurrent = 0.0F;
            MaxLaserCurrent = 5000F;
            IsMilliAmpere = false;
            _addLock = new object();
            LdCalibrated = true;

            // Device autostart numbers 0 to 8 are translated to shared stereotypes here. Both 0
            // and 8 map to off, so anything reading only the stereotype cannot tell those two
            // apart.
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


        #region Parsing Methods


        /// <summary>
        /// Code 10 is the only TEC fault this class names itself. Every other code falls through to
        /// the base mapping, so further codes specific to this model go above the base call.
        /// </summary>
        protected override Fault TecFaultFromCode(int faultCode)
        {
            if (faultCode == 10)
                return new Fault(faultCode, "NTC Invalid Temperature", "Invalid Temp");

            return base.TecFaultFromCode(faultCode);
        }

        /// <summary>
        /// Parse the response of "ReadAll".
        /// </summary>
        protected override void ParseReadAllResponse(string resp)
        {
            // Splitting on a single space means two adjacent spaces create an empty field and
            // raise the count, and the length check below then rejects the whole reply.
            string[] array = resp.Split(' ');
            // On a length mismatch nothing is updated, so every property keeps the value from the
            // last reply that had the right length.
            if (array.Length == (int)ReadAllOffset.LENGTH)
            {
                int i;

                // Reads only the first tecs.Length slots of the five-wide temperature group; the
                // same pattern holds for the drive, fault and running groups.
                for (i = 0; i < tecs.Length; i++)
                    ParseReadTempResponse(array[(int)ReadAllOffset.TEC_TEMP + i], i);

                for (i = 0; i < tecs.Length; i++)
                    ParseReadDriveResponse(array[(int)ReadAllOffset.TEC_DRIVE + i], i);

                // If TryParse fails, the out parameter leaves ledBits at 0 and the LedBits
                // property keeps its previous value.
                int ledBits;
                if (Int32.TryParse(array[(int)ReadAllOffset.LED_BITS], out ledBits))
                    LedBits = ledBits;
                    
                // Shutter flags come from bits 0x200 and 0x400 of the local value. For example
                // 0x600 sets both ShutterEnabled and ShutterOpen, 0x200 sets only ShutterEnabled,
                // and a field that failed to parse gives 0 and clears both.
                ShutterEnabled = (ledBits & 0x200) > 0;
                ShutterOpen = (ledBits & 0x400) > 0;

                int autostartModeId;
                // AutostartStateId receives the raw device number; the mapping set up in the
                // constructor links it to a stereotype.
                if (Int32.TryParse(array[(int)ReadAllOffset.AUTOSTART_MODE], out autostartModeId))
                    AutostartStateId = autostartModeId;

                // Determine if we're shining.
                Shining = (LedBits & (int)LedBit.LD_ON) > 0;
                // Shining and InterlockClosed read the LedBits property rather than the local, so
                // after a failed parse they reflect the last value that did parse.
                InterlockClosed = (LedBits & (int)LedBit.INTERLOCK_CLOSED) > 0;

                // Tec faults.
                int faultCode = 0;
                for (i = 0; i < tecs.Length; i++)
                {
                    // Each TEC's fault is written under valueLock, while the enabled flags in
                    // ParseReadAllSetPointsResponse are written under tecs.SyncRoot; these are two
                    // separate locks.
                    lock (valueLock)
                    {
                        // A fault field that does not parse leaves that TEC's Fault as it was.
                        if (Int32.TryParse(array[(int)ReadAllOffset.TEC_FAULT + i], out faultCode))
                            tecs[i].Fault = TecFaultFromCode(faultCode);
                    }
                }


                // Tec running state.
                for (i = 0; i < tecs.Length; i++)
                    ParseReadTecRunningResponse(array[(int)ReadAllOffset.TEC_RUNNING + i], i);

                // The operation mode field selects which one of the three mode flags ends up set;
                // see ParseGetOperationModeResonse for the numbers.
                ParseGetOperationModeResonse(array[(int)ReadAllOffset.LASER_OP_MODE]);  // Laser Operation Mode

                // Key Switch Status.
                int kss;
                // Convert.ToBoolean turns any nonzero number into true, so 1 and 2 both give a
                // true KeySwitchState; a field that does not parse leaves it unchanged.
                if (Int32.TryParse(array[(int)ReadAllOffset.KEY_SWITCH_ST], out kss))
                    KeySwitchState = Convert.ToBoolean(kss);

                // The laser fault field is parsed with int.Parse further down. If that throws, the
                // board temperature and the readings after it keep their previous values for this
                // reply.
                ParseGetOperatingFaultResponse(array[(int)ReadAllOffset.LASER_FAULT]);

                // Board temperture
                float temperture;
                // BoardTemp is assigned whatever ParseFloatResponse writes to the out parameter,
                // with no separate success check here.
                ParseFloatResponse(array[(int)ReadAllOffset.BOARD_TEMP], out temperture, -273.16f);
                BoardTemp = temperture;

                // Other values.
                ParseReadLaserDiodeVoltageResponse(array[(int)ReadAllOffset.LASER_DIODE_V]);
                // The remaining single-value fields are handed one string each to their own
                // parsers, in field order.
                ParseReadLaserCurrentResponse(array[(int)ReadAllOffset.LASER_CURRENT]);
                ParseReadRmsVoltageResponse(array[(int)ReadAllOffset.RMS_VOLTAGE]);
                ParseReadRmsPercentResponse(array[(int)ReadAllOffset.RMS_PERCENTAGE]);
                ParseReadLaserPowerResponse(array[(int)ReadAllOffset.LASER_POWER]);
                ParseReadPhotoDiodeVoltageResponse(array[(int)ReadAllOffset.LASER_PDIODE_V]);
            }
        }

        /// <summary>
        /// Parse the response of "ReadAllSetPoints".
        /// </summary>
        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            // Uses the same split-and-count scheme as ParseReadAllResponse: a reply with any count
            // other than 27 leaves every set point unchanged.
            string[] array = resp.Split(' ');
            if (array.Length == (int)ReadAllSetPointsOffset.LENGTH)
            {
                int i;

                // TEC On/Off states
                int temp;
                for (i = 0; i < tecs.Length; i++)
                    ParseGetTempResponse(array[(int)ReadAllSetPointsOffset.TEC_TEMP + i], i);

                // The return value is ignored. If the field does not parse, temp is 0 and the loop
                // below marks every TEC disabled.
                int.TryParse(array[(int)ReadAllSetPointsOffset.TEC_ENABLED], out temp);
                lock (tecs.SyncRoot)
                {
                    // Bit i of the mask enables TEC i. A mask of 5 (binary 101) enables TECs 0 and
                    // 2 and disables the rest.
                    for (i = 0; i < tecs.Length; i++)
                        tecs[i].Enabled = ((temp & (1 << i)) != 0) ? true : false;
                }

                // Autostart flags.
                temp = 0;
                // A field that does not parse yields 0, which clears all four flags below.
                int.TryParse(array[(int)ReadAllSetPointsOffset.AUTOSTART_FLAGS], out temp);
                // The flag bits are 0x01 direct input, 0x02 CDRH, 0x04 autostart and 0x08 forced
                // autostart. For example 6 (0x02 + 0x04) sets Cdrh and AutoStart and clears the
                // other two.
                DirectInput = ((temp & 0x01) != 0) ? true : false;
                Cdrh = ((temp & 0x02) != 0) ? true : false;
                AutoStart = ((temp & 0x04) != 0) ? true : false;
                ForcedAutoStart = ((temp & 0x08) != 0) ? true : false;

                // Tec PIDs.
                for (i = 0; i < tecs.Length; i++)
                    ParseGetPidResponse(array, (int)ReadAllSetPointsOffset.TEC_PID + i * 3, i);

                // Tec delta
                ParseGetDeltaTempResponse(array[(int)ReadAllSetPointsOffset.TEC_DELTA]);

                // Warm-up current and time.
                ParseGetWarmUpCurrentResponse(array[(int)ReadAllSetPointsOffset.LASER_WARMUP_CURRENT]);
                ParseGetWarmUpTimeResponse(array[(int)ReadAllSetPointsOffset.LASER_WARMUP_DELAY]);

                // Laser current set point.
                ParseGetLaserCurrentResponse(array[(int)ReadAllSetPointsOffset.LASER_CURRENT]);

                // Laser power set point.
                ParseGetLaserPowerResponse(array[(int)ReadAllSetPointsOffset.LASER_POWER]);
            }
        }


        /// <summary>
        /// Maps 0, 1 and 2 to constant current, constant power and modulation, setting exactly one
        /// of the three flags. Any other number leaves all three flags as they were. Text that
        /// fails to parse becomes 0 and so selects constant current.
        /// </summary>
        public override void ParseGetOperationModeResonse(string resp)
        {
            int temp;
            int.TryParse(resp, out temp);

            if (temp == 0) // CC
            {
                ConstantCurrent = true;
                ConstantPower = false;
                Modulation = false;
            }
            else if (temp == 1) // CP
            {
                ConstantCurrent = false;
                ConstantPower = true;
                Modulation = false;
            }
            else if (temp == 2) // Mod
            {
                ConstantCurrent = false;
                ConstantPower = false;
                Modulation = true;
            }
        }

        protected override void ParseGetOperatingFaultResponse(string response)
        {
            // int.Parse throws FormatException on non-numeric text and OverflowException outside
            // the int range, and neither is caught in this method.
            int faultCode = int.Parse(response);
            
            // Code 0 clears the fault through Fault.None(), and codes 1-4 get fixed names. Any
            // other code, for example 7, becomes "Unknown with code 7".
            switch (faultCode)
            {
                case 0:
                    Fault = Fault.None();
                    break;
                case 1:
                    Fault = new Fault(faultCode, "No Convergence");
                   break;
                case 2:
                    Fault = new Fault(faultCode, "No Completion");
                    break;
                case 3:
                    Fault = new Fault(faultCode, "Interlock Open");
                    break;
                case 4:
                    Fault = new Fault(faultCode, "Current Clamp");
                    break;
                default:
                    Fault = new Fault(faultCode, "Unknown with code " + faultCode.ToString());
                    break;
            }

        }


        #endregion

        protected override void timerComm_Tick(object sender, EventArgs e)
        {
            // Returns at once when the timer is disabled, so no commands are queued then.
            if (!timerComm.Enabled) return;

            // Do not handle timer event if there are any waiting commands.
            if (serialHandler.QueueSize != 0)
                return;

            // If in automated run, get values.
            if (GetValues)
            {
                // While GetValues is set, each idle tick queues max-drive reads for TECs 1 to 4
                // and a model read ahead of whatever the base tick sends. The TEC5 max-drive read
                // is registered in BuildDictionary but not polled here.
                SendCommand(CommandId.GetTec1MaxDrive, "");
                SendCommand(CommandId.GetTec2MaxDrive, "");
                SendCommand(CommandId.GetTec3MaxDrive, "");
                SendCommand(CommandId.GetTec4MaxDrive, "");
                SendCommand(CommandId.GetLaserModel, "");
            }
            // The base tick runs on every enabled, idle tick, whether or not GetValues added
            // commands above.
            base.timerComm_Tick(sender, e);
        }

        /// <summary>
        /// Returns a list of parameters from the device that are to be logged
        /// repeatedly.
        /// </summary>
        public override List<string> GetParameterLogParameters()
        {
            // Builds the names of the values logged on each cycle. Each laser contributes current
            // and power, plus diode and photodiode voltages only for MDPL and MES heads. These are
            // followed by the board temperature and two entries per TEC.
            List<string> l = new List<string>();
            foreach (var laser in _mlLasers.Values)
            {
                // Each name is prefixed with the laser's Id, so a laser with Id "L1" contributes
                // "L1LaserCurrent" and "L1LaserPower".
                l.Add(laser.Id + "LaserCurrent");
                l.Add(laser.Id + "LaserPower");
                if(laser.Head == LaserHead.MDPL || laser.Head == LaserHead.MES)
                {
                    l.Add(laser.Id + "LaserDiodeVoltage");
                    l.Add(laser.Id + "PhotoDiodeVoltage");
                }
            }

            l.Add("BoardTemp");
           
            // TEC names are 1-based and follow the order GetTecs returns, so the first TEC yields
            // "Tec1Temp" and "Tec1Drive".
            int i = 1;
            foreach (var tec in GetTecs())
            {
                l.Add("Tec" + i + "Temp");
                l.Add("Tec" + i + "Drive");
                i++;
            }
            return l;
        }

        /// <summary>
        /// Replaces the TEC3 set-temperature entry. Passing true installs "stec3tm" with both flags
        /// false, and false installs "stec3t" with both flags true; both use the four-argument
        /// form, not the five-argument form BuildDictionary used for this key. Removing the entry
        /// first keeps the key present exactly once after the Add.
        /// </summary>
        public void SetModulationTec(bool mod)
        {
            // The lock covers the gap between Remove and Add, while the key is absent. It only
            // serializes calls to this method.
            lock (_tecLock)
            {
                cmdDict.Remove(CommandId.SetTec3Temperature);
                if (mod)
                    cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3tm", "Set TEC3 temperature.", false, false));
                else
                    cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3t", "Set TEC3 temperature.", true, true));
            }
        }
        /// <summary>
        /// Runs the base build first, then adds this model's entries. Each entry pairs a CommandId
        /// with the text sent to the device and a description.
        /// </summary>
        protected override void BuildDictionary()
        {
            base.BuildDictionary();
            
            // These two constant-power entries and the five TEC set-temperature entries use the
            // five-argument CommandInfo form; the other entries here use four.
            cmdDict.Add(CommandId.EnterCpMode, new CommandInfo("ecp", "Enter constant power mode.", true, true, true));
            cmdDict.Add(CommandId.EnterCpMode2, new CommandInfo("cp", "Enter constant power mode.", false, false, true));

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

            // SaveCommand writes literal text matching these entries (stecNt, stNmd, etecN/dtecN,
            // spidtecN, sawuc, swud) rather than reading this dictionary, so renaming a command
            // here does not change the saved file.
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
            cmdDict.Add(CommandId.ReadTec5Temperature, new CommandInfo("rtec5t?", "Read TEC4 temperature.", true, true));
            
            cmdDict.Add(CommandId.DisableTec1, new CommandInfo("dtec1", "Disable TEC1.", true, true));
            cmdDict.Add(CommandId.DisableTec2, new CommandInfo("dtec2", "Disable TEC2.", true, true));
            cmdDict.Add(CommandId.DisableTec3, new CommandInfo("dtec3", "Disable TEC3.", true, true));
            cmdDict.Add(CommandId.DisableTec4, new CommandInfo("dtec4", "Disable TEC4.", true, true));
            cmdDict.Add(CommandId.DisableTec5, new CommandInfo("dtec5", "Disable TEC5.", true, true));
            cmdDict.Add(CommandId.EnableTec1, new CommandInfo("etec1", "Enable TEC1.", true, true));
            cmdDict.Add(CommandId.EnableTec2, new CommandInfo("etec2", "Enable TEC2.", true, true));
            cmdDict.Add(CommandId.EnableTec3, new CommandInfo("etec3", "Enable TEC3.", true, true));
            cmdDict.Add(CommandId.EnableTec4, new CommandInfo("etec4", "Enable TEC4.", true, true));
            cmdDict.Add(CommandId.EnableTec5, new CommandInfo("etec5", "Enable TEC5.", true, true));
            cmdDict.Add(CommandId.GetTec1EnabledState, new CommandInfo("gtec1es?", "Get TEC1 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec2EnabledState, new CommandInfo("gtec2es?", "Get TEC2 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec3EnabledState, new CommandInfo("gtec3es?", "Get TEC3 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec4EnabledState, new CommandInfo("gtec4es?", "Get TEC4 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec5EnabledState, new CommandInfo("gtec5es?", "Get TEC5 enable state.", true, true));
            
            cmdDict.Add(CommandId.RunTec1, new CommandInfo("rtec1", "Run TEC1.", true, true));
            cmdDict.Add(CommandId.RunTec2, new CommandInfo("rtec2", "Run TEC2.", true, true));
            cmdDict.Add(CommandId.RunTec3, new CommandInfo("rtec3", "Run TEC3.", true, true));
            cmdDict.Add(CommandId.RunTec4, new CommandInfo("rtec4", "Run TEC4.", true, true));
            cmdDict.Add(CommandId.RunTec5, new CommandInfo("rtec5", "Run TEC5.", true, true));
            // Stop texts differ from set-temperature texts only by the trailing "t", and run texts
            // from read-temperature texts only by "t?". So "stec1" stops TEC1 while "stec1t" sets
            // its temperature, and "rtec1" runs it while "rtec1t?" reads its temperature.
            cmdDict.Add(CommandId.StopTec1, new CommandInfo("stec1", "Stop TEC1.", true, true));
            cmdDict.Add(CommandId.StopTec2, new CommandInfo("stec2", "Stop TEC2.", true, true));
            cmdDict.Add(CommandId.StopTec3, new CommandInfo("stec3", "Stop TEC3.", true, true));
            cmdDict.Add(CommandId.StopTec4, new CommandInfo("stec4", "Stop TEC4.", true, true));
            cmdDict.Add(CommandId.StopTec5, new CommandInfo("stec5", "Stop TEC5.", true, true));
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
            cmdDict.Add(CommandId.SetTec1MaxDrive, new CommandInfo("st1md", "Set TEC1 max drive (0-100%).", true, true));
            cmdDict.Add(CommandId.SetTec2MaxDrive, new CommandInfo("st2md", "Set TEC2 max drive (0-100%).", true, true));
            cmdDict.Add(CommandId.SetTec3MaxDrive, new CommandInfo("st3md", "Set TEC3 max drive (0-100%).", true, true));
            cmdDict.Add(CommandId.SetTec4MaxDrive, new CommandInfo("st4md", "Set TEC4 max drive (0-100%).", true, true));
            cmdDict.Add(CommandId.SetTec5MaxDrive, new CommandInfo("st5md", "Set TEC5 max drive (0-100%).", true, true));
            cmdDict.Add(CommandId.GetTec1MaxDrive, new CommandInfo("gt1md?", "Get TEC1 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec2MaxDrive, new CommandInfo("gt2md?", "Get TEC2 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec3MaxDrive, new CommandInfo("gt3md?", "Get TEC3 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec4MaxDrive, new CommandInfo("gt4md?", "Get TEC4 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec5MaxDrive, new CommandInfo("gt5md?", "Get TEC4 max drive.", true, true));

            cmdDict.Add(CommandId.SetAutostartWarmUpCurrent, new CommandInfo("sawuc", "Set autostart warm up current.", true, true));
            cmdDict.Add(CommandId.GetAutostartWarmUpCurrent, new CommandInfo("gawuc?", "Get autostart warm up current.", true, true));

            cmdDict.Add(CommandId.SetWarmUpDelay, new CommandInfo("swud", "Set warm up delay.", true, true));
            cmdDict.Add(CommandId.GetWarmUpDelay, new CommandInfo("gwud?", "Get warm up delay.", true, true));

            // The NTC, control and enable entries stop at four. The fourth one is named "ld" in
            // its CommandId while its device text uses the index 4.
            cmdDict.Add(CommandId.ReadTec1Ntc, new CommandInfo(":ntc1?", "Read Tec 1 Ntc.", true, true));
            cmdDict.Add(CommandId.ReadTec2Ntc, new CommandInfo(":ntc2?", "Read Tec 2 Ntc.", true, true));
            cmdDict.Add(CommandId.ReadTec3Ntc, new CommandInfo(":ntc3?", "Read Tec 3 Ntc.", true, true));
            cmdDict.Add(CommandId.ReadTecldNtc, new CommandInfo(":ntc4?", "Read Tec 4 Ntc.", true, true));

            cmdDict.Add(CommandId.WriteTec1Ctrl, new CommandInfo(":tec1ctrl", "Set Tec 1 Control.", true, true));
            cmdDict.Add(CommandId.WriteTec2Ctrl, new CommandInfo(":tec2ctrl", "Set Tec 2 Control.", true, true));
            cmdDict.Add(CommandId.WriteTec3Ctrl, new CommandInfo(":tec3ctrl", "Set Tec 3 Control.", true, true));
            cmdDict.Add(CommandId.WriteTecldCtrl, new CommandInfo(":tec4ctrl", "Set Tec Ld Control.", true, true));

            cmdDict.Add(CommandId.WriteTEC1ENA, new CommandInfo(":tec1ena", "Set Tec 1 enabled.", true, true));
            cmdDict.Add(CommandId.WriteTEC2ENA, new CommandInfo(":tec2ena", "Set Tec 2 enabled.", true, true));
            cmdDict.Add(CommandId.WriteTEC3ENA, new CommandInfo(":tec3ena", "Set TecC 3 enabled.", true, true));
            cmdDict.Add(CommandId.WriteTECldENA, new CommandInfo(":tec4ena", "Set Tec 4 enabled.", true, true));

            cmdDict.Add(CommandId.Disable5VDirectInputStart, new CommandInfo("d5vdis", "Disable 5V direct input start.", true, true));
            cmdDict.Add(CommandId.Enable5VDirectInputStart, new CommandInfo("e5vdis", "Enable 5V direct input start.", true, true));
            
            // The set and query forms of direct control share one device text, with "?" appended
            // for the query.
            cmdDict.Add(CommandId.EnableDisableDirectInput, new CommandInfo("@cobasdr", "Enable/disable direct control.", true, true));
            cmdDict.Add(CommandId.GetDirectInputEnableState, new CommandInfo("gdies?", "Get direct input enable state.", true, true));
            cmdDict.Add(CommandId.GetDirectInputEnableState2, new CommandInfo("@cobasdr?", "Get direct control enable state.", true, true));
            

            cmdDict.Add(CommandId.SetTec1Offset, new CommandInfo("o1", "Set Tec 1 offset.", true, true));
            cmdDict.Add(CommandId.SetTec2Offset, new CommandInfo("o2", "Set Tec 2 offset.", true, true));
            cmdDict.Add(CommandId.SetTec3Offset, new CommandInfo("o3", "Set Tec 3 offset.", true, true));
            cmdDict.Add(CommandId.SetTec4Offset, new CommandInfo("o4", "Set Tec 4 offset.", true, true));
            cmdDict.Add(CommandId.SetTec5Offset, new CommandInfo("o5", "Set Tec 5 offset.", true, true));

            // JSON variants of both read-all commands are registered, but ParseReadAllResponse and
            // ParseReadAllSetPointsResponse handle only the space-separated form.
            cmdDict.Add(CommandId.ReadAllJSON, new CommandInfo("rajson?", "Read all JSON", true, true));
            cmdDict.Add(CommandId.ReadAllSetPointsJSON, new CommandInfo("raspjson?", "Read all setpoints JSON", true, true));

            cmdDict.Add(CommandId.SetBaud, new CommandInfo("sb", "Set baud rate", true, true));
            cmdDict.Add(CommandId.ReadBoardTemp, new CommandInfo("rbtmp?", "Read board temperature.", true, true));
            cmdDict.Add(CommandId.GetRemoteOnDetect, new CommandInfo("grod?", "Get remote on detect.", true, true));

            cmdDict.Add(CommandId.GetBoardTempThreshold, new CommandInfo("gbtempth?", "Get board temperature threshold.", true, true));
            cmdDict.Add(CommandId.SetBoardTempThreshold, new CommandInfo("sbtempth", "Set board temperature threshold.", true, true));

            // This is the model read polled by timerComm_Tick while GetValues is set; it uses
            // false for both flags, like the modulation variant of the TEC3 command.
            cmdDict.Add(CommandId.GetLaserModel, new CommandInfo("glm?", "Get laser model", false, false));

            cmdDict.Add(CommandId.SetLaserModel, new CommandInfo("slm", "Set laser model", true, true));

            cmdDict.Add(CommandId.CalibrateHighPower, new CommandInfo("chp", "Calibrate high power", true, true));
            cmdDict.Add(CommandId.CalibrateLowPower, new CommandInfo("clp", "Calibrate low power", true, true));

            cmdDict.Add(CommandId.SetAdChannels, new CommandInfo("sadch", "Set ADC Channel Mapping.", true, true));
            cmdDict.Add(CommandId.GetAdChannels, new CommandInfo("gadch?", "Get ADC Channel Mapping.", true, true));


        }

        /// <summary>
        /// EnableAutoStart and DisableAutoStart both set GetValues, so after either one the timer
        /// tick keeps queueing the extra max-drive and model reads; neither method clears it.
        /// </summary>
        public override void EnableAutoStart()
        {
            SendCommand(CommandId.EnableAutostart, "");
            GetValues = true;
        }

        public override void DisableAutoStart()
        {
            SendCommand(CommandId.DisableAutostart, "");
            GetValues = true;
        }


        /// <summary>
        /// Saves configuration to a command file.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            // Any exception while opening or writing the file is caught. Its message goes to the
            // out parameter and the method returns false.
            try
            {
                // StreamWriter given only a path overwrites an existing file and writes UTF-8.
                using (StreamWriter sw = new StreamWriter(commandFilePath))
                {
                    // The TEC array is fetched once, so every section below iterates the same set
                    // of TECs.
                    Tec[] tmptecs = GetTecs();
                    // Lines beginning with "%" form the header and the section labels; every other
                    // non-blank line is a command followed by its value.
                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Laser Driver Settings");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Device Serial Number: {0}", SerialNumber);
                    sw.WriteLine("%");
                    // No format provider is given here, so the date and serial number are
                    // formatted with the current culture.
                    sw.WriteLine("%  Date: {0}", DateTime.Now);
                    sw.WriteLine("%");
                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine();
                    sw.WriteLine("% Set max laser diode current.");
                    // Numbers are formatted with en-US, so the decimal separator is always a
                    // point; 2.5 would otherwise come out as "2,5" under a comma-decimal culture.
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
                    // Here and in the PID lines, en-US is applied by ToString before WriteLine
                    // inserts the text, which gives the same point separator.
                    sw.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();
                    

                    sw.WriteLine("% TEC PID Settings.");
                    // Writes one line per TEC, numbered from 1. TEC index 0 with Kp 1.2, Ki 0.1
                    // and Kd 0 writes "spidtec1 1.2 0.1 0".
                    for (int i = 0; i < tmptecs.Length; i++)
                        sw.WriteLine("spidtec{0} {1} {2} {3}", i + 1, tmptecs[i].Kp.ToString(new CultureInfo("en-US")), tmptecs[i].Ki.ToString(new CultureInfo("en-US")), tmptecs[i].Kd.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();
                    
                    sw.WriteLine("% TEC Temperature Set Points (C).");
                    for (int i = 0; i < tmptecs.Length; i++)
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "stec" + (i + 1) + "t {0}", tmptecs[i].SetPoint));
                    sw.WriteLine();

                    sw.WriteLine("% TEC Max Drive (%).");
                    for (int i = 0; i < tmptecs.Length; i++)
                        sw.WriteLine(string.Format(new CultureInfo("en-US"), "st" + (i + 1) + "md {0}", tmptecs[i].MaxDrive));
                    sw.WriteLine();

                    sw.WriteLine("% TEC Enabled States.");
                    for (int i = 0; i < tmptecs.Length; i++)
                        sw.WriteLine("{0}tec" + (i + 1), tmptecs[i].Enabled ? "e" : "d");
                    sw.WriteLine();

                    sw.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // Cdrh and AutoStart are the flags decoded from bits 0x02 and 0x04 of the
                    // set-points reply, so the file reflects the last such reply parsed.
                    sw.WriteLine(Cdrh ? "eks" : "dks");
                    sw.WriteLine();

                    sw.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    sw.WriteLine(AutoStart ? "ea" : "da");
                    sw.WriteLine();

                    
                    sw.Close();
                }
            }
            catch(Exception ex)
            {
                message = ex.Message;
                return false;
            }

            // On success the message is empty; on failure it carries the exception text.
            message = String.Empty;
            return true;
        }
    }
}
