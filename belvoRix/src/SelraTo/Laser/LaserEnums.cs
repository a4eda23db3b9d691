/*
 * Declares the enums the laser code uses for command identifiers, TEC and laser fault codes, and
 * operating modes. None of them assigns explicit values, so each member's underlying integer is
 * its position counting from zero. Reordering or inserting members therefore renumbers every
 * member after it. The trailing _count members of the three small enums equal the number of
 * members before them.
 */
namespace SelraTo.Laser
{
    #region Enums
    /// <summary>
    /// UnknownCommand is the first member, so its value is 0 and it is also default(CommandId), the
    /// value an unassigned CommandId field holds. Numbered variants such as GetSerialNumber,
    /// GetSerialNumber2 and GetSerialNumber3 are distinct members with distinct values.
    /// </summary>
    public enum CommandId
    {
        UnknownCommand, AreYouThere, LaserDisable, LaserDisable2,
        LaserDisable3, LaserEnable, LaserDiodeEnable, LaserDiodeEnable2,
        DisableAutostart, EnableAutostart, ForcedAutostart,
        SetAutostartState, GetAutostartState, GetAutostartState2, SetWarmUpDelay, GetWarmUpDelay,
        Disable5VDirectInputStart, Enable5VDirectInputStart,
        EnableDisableDirectInput, GetDirectInputEnableState, GetDirectInputEnableState2,
        SetAutostartWarmUpCurrent, GetAutostartWarmUpCurrent,
        SetAutostartFinalCurrent, GetAutostartFinalCurrent,
        GetKeySwitchState, GetKeySwitchState2,
        DisableKeySwitch, EnableKeySwitch, SetKeySwitchEnableState, GetKeySwitchEnableState, GetKeySwitchEnableState2,
        SetAutostartMode, GetAutostartMode,
        SetAutostartPower, GetAutostartPower,
        GetOperatingMode, GetAutostartProgramState, ClearFault,
        EnterCcMode, EnterCcMode2, EnterCpMode, EnterCpMode2,
        GetOperatingFault, GetErrorStatus,
        GetOperatingHours, GetOperatingHours2, GetOperatingSeconds, ClearOperatingHours,
        SetLaserCurrent, GetLaserCurrent, ReadLaserCurrent, ReadLaserCurrent2,
        ReadInterlockState, ReadInterlockStateInv,
        GetLaserEnableState, GetLaserEnableState2,
        GetLedStatus, GetLedStatus2,
        SetMaxLaserCurrent, GetMaxLaserCurrent,
        SetMaxLaserPower, GetMaxLaserPower,
        GetPidForTec1, GetPidForTec2, GetPidForTec3, GetPidForTec4,
        SetPidForTec1, SetPidForTec2, SetPidForTec3, SetPidForTec4,
        SetTec1Temperature, SetTec2Temperature, SetTec3Temperature, SetTec4Temperature,
        GetTec1Temperature, GetTec2Temperature, GetTec3Temperature, GetTec4Temperature,
        ReadTec1Temperature, ReadTec2Temperature, ReadTec3Temperature, ReadTec4Temperature,
        SetLaserPower, GetLaserPower, ReadLaserPower,
        SetLaserPowerW, SetLaserPowerW2, GetLaserPowerW, GetLaserPowerW2, ReadLaserPowerW,
        GetSerialNumber, GetSerialNumber2,
        DisableTec1, DisableTec2, DisableTec3, DisableTec4,
        EnableTec1, EnableTec2, EnableTec3, EnableTec4, GetTec1EnabledState, GetTec2EnabledState, GetTec3EnabledState, GetTec4EnabledState,
        RunTec1, RunTec2, RunTec3, RunTec4,
        StopTec1, StopTec2, StopTec3, StopTec4,
        RunStopTec4, RunStopTec2, RunStopTec3,
        GetTec1RunState, GetTec2RunState, GetTec3RunState, GetTec4RunState,
        ReadTec1Drive, ReadTec2Drive, ReadTec3Drive, ReadTec4Drive,
        ReadLaserDiodeVoltage, ReadPhotoDiodeVoltage,
        GetFirmwareVersion, GetFirmwareVersion2, GetFirmwareDate, GetFirmwareBuildDate,
        SetCalPointWattVolt, GetCalPointWattVolt, CalibrateWattsPerVolt,
        SetCalPointAmpsVolt, GetCalPointAmpsVolt, CalibrateAmpsPerVolt,
        SetTec1MaxDrive, SetTec2MaxDrive, SetTec3MaxDrive, SetTec4MaxDrive,
        GetTec1MaxDrive, GetTec2MaxDrive, GetTec3MaxDrive, GetTec4MaxDrive,
        SetTecTimeout, GetTecTimeout,
        GetTecDeltaTemp, SetTecDeltaTemp,
        ReadRmsVoltage, ReadRmsPercent, ReadNeVolt,
        EnableS3, DisableS3, GetS3, 
        ReadAll, ReadAllSetPoints,
        SetIpLogCurrent, Abort, 
        Restart, SetLaserPid, GetLaserPid, SysRes, 
        EnableDebugMessages, TestCmd, GetIo, 
        CalibrateLdCurr, EnableCalibrateLdCurr, GetCalibrateLdCurr,
        SetCmdName, GetCmdName, SetAdChannels, GetAdChannels,
        EnableTeclLdThresholdCalibration,  ReadTecLdThreshold, SetTecLdThreshold, GetTecLdThreshold,
        GetTecLdDefaultThreshold, WriteFactoryDefaultLaserInfo, SpecialCommand,
        GetPidForTecld, SetPidForTecld, SetTecldTemperature, GetTecldTemperature, ReadTecldTemperature,
        GetSerialNumber3, SetSerialNumber, DisableTecld, EnableTecld, GetTecldEnabledState,
        RunTecld, StopTecld, GetTecldRunState, ReadTecldDrive, SetTecldMaxDrive, GetTecldMaxDrive,
        ReadTec1Ntc, ReadTec2Ntc, ReadTecldNtc, ReadTec1Curr, ReadTec2Curr, ReadTec3Curr, ReadTecldCurr,
        WriteTec1Ctrl, WriteTec2Ctrl, WriteTec3Ctrl, WriteTecldCtrl, WriteTEC1ENA, WriteTEC2ENA, WriteTEC3ENA, WriteTECldENA,
        ReadBoardTemp, GetRemoteOnDetect, Set10VCtr, Get10VCtr, Set10VEna, Get10VEna, GetDac,
        SetPhotoDiodeDarkVal, GetPhotoDiodeDarkVal, EnterTestMode, ExitTestMode,
        ReadDCSEN, ReadPWRMON, ReadREMON, ReadBTMP, ReadLDREM, Write10VENA, WriteACLEV, WriteCCLIM, WriteBIAS, Write10VCTR,
        GetLaserModel, SetLaserModel, GetDriverNumber, SetDriverNumber,
        /// <summary>
        /// A member added after FirmwareUpdate leaves every existing value unchanged. A member
        /// inserted earlier in the list would shift the values of all members after it.
        /// </summary>
        SetTec1Offset, SetTec2Offset, SetTec3Offset, SetTecLdOffset, ReadAllJSON, ReadAllSetPointsJSON, SetBaud, FirmwareUpdate
    } ;

    /// <summary>
    /// Values run from fault_none = 0 to fault_driver_overtemp = 8. The last member, fault_count,
    /// equals 9, which is the number of members before it, so it can size an array indexed by these
    /// values.
    /// </summary>
    public enum TecFaults {fault_none, fault_upper_rail, fault_lower_rail, fault_no_conv, fault_NTC_bad_conn, fault_NTC_short, fault_driver_overcurr, fault_driver_undervolt, fault_driver_overtemp, fault_count } ;
    /// <summary>
    /// This fault_none has the same name as the TecFaults member but belongs to a separate enum, so
    /// code must qualify it with the enum name. Here fault_count is 5, following fault_none and
    /// four fault codes.
    /// </summary>
    public enum LaserFaults { fault_none, fault_no_conv_warm_up, fault_no_completion, fault_interlock, fault_current_clamp, fault_count } ;
    /// <summary>
    /// Modes count from mode_off = 0 to mode_aborted = 6, with mode_fault = 5. mode_count = 7 is
    /// the number of modes before it.
    /// </summary>
    public enum OperatingMode { mode_off, mode_waitTecs, mode_wait_key, mode_warm_up, mode_final, mode_fault, mode_aborted, mode_count } ;
         
    #endregion       
}
