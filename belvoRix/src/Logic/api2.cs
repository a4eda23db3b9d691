/*
 * Declares the enumerations shared by the laser logic: command identifiers, laser head and
 * platform types, bit masks for a status word, and a web-update result. The file holds no methods
 * or state. It fixes member names and numeric values, and, through System.ComponentModel's
 * DescriptionAttribute, display texts that code reading the attribute can show instead of the
 * member name. Where values are implicit they come from declaration order, so each member's
 * position is part of its value; where LaserHead gives explicit hex codes, order does not matter
 * but the codes do.
 */
using belvoRix.Logic.Lasers;
using System.ComponentModel;

namespace belvoRix.Logic
{
    #region Enums

    /// <summary>
    /// Every member takes an implicit value from its position, counting up from 0: UnknownCommand
    /// is 0, AreYouThere 1, LaserDisable 2, LaserDisable2 3. Inserting, removing or moving a member
    /// renumbers all those after it, so anything that keeps or sends these ids as numbers would see
    /// them shift; appending at the end keeps existing values.
    /// </summary>
    public enum CommandId
    {
        /// <summary>
        /// Being 0, this is default(CommandId), the value an unassigned CommandId field holds.
        /// </summary>
        UnknownCommand,
        AreYouThere,
        LaserDisable,
        /// <summary>
        /// Suffixed members such as LaserDisable2 and LaserDisable3 are separate members with their
        /// own consecutive values, not aliases of LaserDisable, so a switch must list each one it
        /// handles.
        /// </summary>
        LaserDisable2,
        LaserDisable3,
        LaserEnable,
        LaserDiodeEnable,
        LaserDiodeEnable2,
        SetLaserActive,
        GetLaserActive,
        DisableAutostart,
        EnableAutostart,
        ForcedAutostart,
        SetAutostartState,
        GetAutostartState,
        GetAutostartState2,
        SetWarmUpDelay,
        GetWarmUpDelay,
        Disable5VDirectInputStart,
        Enable5VDirectInputStart,
        EnableDisableDirectInput,
        GetDirectInputEnableState,
        GetDirectInputEnableState2,
        SetAutostartWarmUpCurrent,
        GetAutostartWarmUpCurrent,
        SetAutostartFinalCurrent,
        GetAutostartFinalCurrent,
        GetKeySwitchState,
        GetKeySwitchState2,
        DisableKeySwitch,
        EnableKeySwitch,
        SetKeySwitchEnableState,
        GetKeySwitchEnableState,
        GetKeySwitchEnableState2,
        SetAutostartMode,
        GetAutostartMode,
        SetAutostartPower,
        GetAutostartPower,
        GetOperatingMode,
        GetAutostartProgramState,
        ClearFault,
        EnterCcMode,
        EnterCcMode2,
        EnterCpMode,
        EnterCpMode2,
        GetOperatingFault,
        GetErrorStatus,
        GetOperatingHours,
        GetOperatingHours2,
        GetOperatingSeconds,
        ClearOperatingHours,
        SetLaserCurrent,
        GetLaserCurrent,
        ReadLaserCurrent,
        ReadLaserCurrent2,
        ReadInterlockState,
        ReadInterlockStateInv,
        GetLaserEnabledState,
        GetLaserEnabledState2,
        GetLedStatus,
        GetLedStatus2,
        SetMaxLaserCurrent,
        GetMaxLaserCurrent,
        SetMaxLaserPower,
        GetMaxLaserPower,
        /// <summary>
        /// Per-channel commands come in runs of six, channels 1 to 5 then ld, so GetPidForTec1 to
        /// GetPidForTecld take six consecutive values.
        /// </summary>
        GetPidForTec1,
        GetPidForTec2,
        GetPidForTec3,
        GetPidForTec4,
        GetPidForTec5,
        GetPidForTecld,
        SetPidForTec1,
        SetPidForTec2,
        SetPidForTec3,
        SetPidForTec4,
        SetPidForTec5,
        SetPidForTecld,
        SetTec1Temperature,
        SetTec2Temperature,
        SetTec3Temperature,
        SetTec4Temperature,
        SetTec5Temperature,
        SetTecldTemperature,
        GetTec1Temperature,
        GetTec2Temperature,
        GetTec3Temperature,
        GetTec4Temperature,
        GetTec5Temperature,
        GetTecldTemperature,
        ReadTec1Temperature,
        ReadTec2Temperature,
        ReadTec3Temperature,
        ReadTec4Temperature,
        ReadTec5Temperature,
        ReadTecldTemperature,
        SetLaserPower,
        GetLaserPower,
        ReadLaserPower,
        SetLaserPowerW,
        SetLaserPowerW2,
        GetLaserPowerW,
        GetLaserPowerW2,
        ReadLaserPowerW,
        GetSerialNumber,
        GetSerialNumber2,
        GetSerialNumber3,
        SetSerialNumber,
        DisableTec1,
        DisableTec2,
        DisableTec3,
        DisableTec4,
        DisableTec5,
        DisableTecld,
        EnableTec1,
        EnableTec2,
        EnableTec3,
        EnableTec4,
        EnableTec5,
        EnableTecld,
        GetTec1EnabledState,
        GetTec2EnabledState,
        GetTec3EnabledState,
        GetTec4EnabledState,
        GetTec5EnabledState,
        GetTecldEnabledState,
        RunTec1,
        RunTec2,
        RunTec3,
        RunTec4,
        RunTec5,
        RunTecld,
        StopTec1,
        StopTec2,
        StopTec3,
        StopTec4,
        StopTec5,
        StopTecld,
        /// <summary>
        /// These three are declared in the order 4, 2, 3, so their values follow that order rather
        /// than the channel number.
        /// </summary>
        RunStopTec4,
        RunStopTec2,
        RunStopTec3,
        GetTec1RunState,
        GetTec2RunState,
        GetTec3RunState,
        GetTec4RunState,
        GetTec5RunState,
        GetTecldRunState,
        ReadTec1Drive,
        ReadTec2Drive,
        ReadTec3Drive,
        ReadTec4Drive,
        ReadTec5Drive,
        ReadTecldDrive,
        ReadLaserDiodeVoltage,
        ReadPhotoDiodeVoltage,
        GetFirmwareVersion,
        GetFirmwareDate,
        GetFirmwareBuildDate,
        SetCalPointWattVolt,
        GetCalPointWattVolt,
        CalibrateWattsPerVolt,
        SetCalPointAmpsVolt,
        GetCalPointAmpsVolt,
        CalibrateAmpsPerVolt,
        SetTec1MaxDrive,
        SetTec2MaxDrive,
        SetTec3MaxDrive,
        SetTec4MaxDrive,
        SetTec5MaxDrive,
        SetTecldMaxDrive,
        GetTec1MaxDrive,
        GetTec2MaxDrive,
        GetTec3MaxDrive,
        GetTec4MaxDrive,
        GetTec5MaxDrive,
        GetTecldMaxDrive,
        SetTecTimeout,
        GetTecTimeout,
        GetTecDeltaTemp,
        SetTecDeltaTemp,
        ReadRmsVoltage,
        ReadRmsPercent,
        ReadNeVolt,
        EnableS3,
        DisableS3,
        GetS3,
        ReadAll,
        GetReadAllNames,
        ReadAllSetPoints,
        GetReadAllSetPointsNames,
        SetIpLogCurrent,
        ReadIpLogCurr1,
        ReadIpLogCurr2,
        Abort,
        Restart,
        SetLaserPid,
        GetLaserPid,
        SysRes,
        EnableDebugMessages,
        TestCmd,
        GetIo,
        CalibrateLdCurr,
        EnableCalibrateLdCurr,
        GetCalibrateLdCurr,
        SetCmdName,
        GetCmdName,
        SetAdChannels,
        GetAdChannels,
        EnableTeclLdThresholdCalibration,
        ReadTecLdThreshold,
        SetTecLdThreshold,
        GetTecLdThreshold,
        GetTecLdDefaultThreshold,
        WriteFactoryDefaultLaserInfo,
        ReadTec1Ntc,
        ReadTec2Ntc,
        ReadTec3Ntc,
        ReadTecldNtc,
        ReadTec1Curr,
        ReadTec2Curr,
        ReadTec3Curr,
        ReadTecldCurr,
        WriteTec1Ctrl,
        WriteTec2Ctrl,
        WriteTec3Ctrl,
        WriteTecldCtrl,
        WriteTEC1ENA,
        WriteTEC2ENA,
        WriteTEC3ENA,
        WriteTECldENA,
        ReadBoardTemp,
        ReadBasePlateTemp,
        SetModulationEnabledState,
        GetModulationEnabledState,
        SetDigitalModulationEnabledState,
        GetDigitalModulationEnabledState,
        SetAnalogModulationEnabledState,
        GetAnalogModulationEnabledState,
        SetAnalogLowImpedanceState,
        GetAnalogLowImpedanceState,
        GetRemoteOnDetect,
        ReadSpare,
        Set10VCtr,
        Get10VCtr,
        Set10VEna,
        Get10VEna,
        Set2ChDrv,
        Get2ChDrv,
        GetCcLim1,
        GetCcLim2,
        SetAcLevAmod1,
        GetAcLevAmod1,
        SetAcLevAmod2,
        GetAcLevAmod2,
        GetAcLevDmod,
        GetDac,
        SetPhotoDiodeDarkVal,
        GetPhotoDiodeDarkVal,
        EnterTestMode,
        ExitTestMode,
        ReadDCSEN,
        ReadPWRMON,
        ReadHFDET,
        ReadREMON,
        ReadBTMP,
        Read5VIN,
        ReadKEYINT,
        ReadNTCTE,
        ReadNTCSP,
        ReadNTCBP,
        ReadLDREM,
        ReadTECFAULT,
        Write10VENA,
        WriteTECENA,
        WriteAMODDIS,
        WriteAMOD50R,
        WriteACLEV,
        WriteCCLIM,
        WriteBIAS,
        Write10VCTR,
        WriteTECCTRL,
        WriteSPARE,
        /// <summary>
        /// The channel-less forms such as GetPidForTec are declared far from their numbered forms,
        /// so their values are not adjacent. GetPidForTec + 1 is SetPidForTec, not GetPidForTec1,
        /// and no arithmetic on a channel number leads from one to the other.
        /// </summary>
        GetPidForTec,
        SetPidForTec,
        SetTecTemperature,
        GetTecTemperature,
        ReadTecTemperature,
        DisableTec,
        EnableTec,
        GetTecEnabledState,
        RunTec,
        StopTec,
        GetTecRunState,
        ReadTecDrive,
        GetTecMaxDrive,
        SetTecMaxDrive,
        SetLaserModPower,
        GetLaserModPower,
        EnterModMode,
        EnterOnOffMode,
        ExitOnOffMode,
        GetLaserModel,
        SetLaserModel,
        SetLaserToggleTimeout,
        GetDriverNumber,
        SetDriverNumber,
        SetTec1Offset,
        SetTec2Offset,
        SetTec3Offset,
        SetTec4Offset,
        SetTec5Offset,
        SetTecLdOffset,
        SetTec3ModTemperature,
        GetTec3ModTemperature,
        ReadAllJSON,
        ReadAllSetPointsJSON,
        SetBaud,
        FirmwareUpdate,
        SetMaxLaserRepetitionRate,
        GetMaxLaserRepetitionRate,
        SetLaserRepetitionRate,
        GetLaserRepetitionRate,
        ReadLaserRepetitionRate,
        EnterConstantRepetitionRate,
        EnterConstantRepetitionRate2,
        SetCalibrationPointHzPerVolt,
        GetCalibrationPointHzPerVolt,
        CalibrateHighRepetitionRate,
        CalibrateLowRepetitionRate,
        EnterBurstMode,
        EnterBurstMode2,
        SetNumberOfTicksLaserOn,
        GetNumberOfTicksLaserOn,
        SetNumberOfTicksLaserOff,
        GetNumberOfTicksLaserOff,
        SetLowLaserCurrent,
        GetLowLaserCurrent,
        SetHighLaserCurrent,
        GetHighLaserCurrent,
        EnterSingleShot,
        SetCurrentBaseLevel,
        GetCurrentBaseLevel,
        SetPulseCurrent,
        GetPulseCurrent,
        SetWavelength,
        GetWavelength,
        SetWavelengthVector,
        DeleteWavelengthVector,
        GetWavelengthVector,
        CalibrateHighPower,
        CalibrateLowPower,
        SetLaserRepetitionRatePid,
        GetLaserRepetitionRatePid,
        GetLaserHeadFirmwareVersion,
        SetModulationCurrent,
        GetModulationCurrent,
        SetLowerThreasold,
        GetLowerThreshold,
        SetMaximumLowerThreshold,
        GetMaximumLowerThreshold,
        SetLaserWaveLength,
        GetLaserWaveLength,
        EnterExternalTriggerMode,
        SetExternalTriggerPwm,
        GetExternalTriggerPwm,
        SetExternalTriggerCurr,
        GetExternalTriggerCurr,
        SetExternalTriggerDac,
        GetExternalTriggerDac,
        SetPulseTriggerSource,
        GetPulseTriggerSource,
        SetPulseFrequency,
        GetPulseFrequency,
        SetPulseReadoutModeToAnalog,
        SetPulseReadoutModeToDigital,
        GetPulseReadoutMode,
        SetPulseLength,
        GetPulseLength,
        SetPulseCurrentHigh,
        GetPulseCurrentHigh,
        SetPulseCurrentLow,
        GetPulseCurrentLow,
        SetPdFlankMode,
        GetPdFlankMode,
        GetPulseFrequencyReading,
        SetSwModulation,
        GetSwModulation,
        SetSwModulationPeriod,
        GetSwModulationPeriod,
        SetSwModulationOn,
        GetSwModulationOn,
        SetSwModulationOnDelay,
        GetSwModulationOnDelay,
        SetNtcCorrectionFactor,
        GetNtcCorrectionFactor,
        SetCurrentCorrectionFactor,
        GetCurrentCorrectionFactor,
        GetBoardTempThreshold,
        SetBoardTempThreshold,
        SpecialCommand,
        SetDigitalModulationOff,
        SetDigitalModulationOff2,
        EnableMultiLine,
        DisableMultiLine,
        GetSettingsValues,
        LEGACY_GetOpoRecalParameters,
        LEGACY_SetOpoRecalParameters,
        /// <summary>
        /// As the 407th member this is value 406, the highest number apart from LysaCommand, which
        /// is declared after it and takes 407.
        /// </summary>
        LEGACY_GetAttenuatorTecParameters,
        /// <summary>
        /// Every command of the Lysa model (Lysa/Commands.cs): its path and arguments, not an id,
        /// say what it does.
        /// </summary>
        LysaCommand,
    }

    /// <summary>
    /// Values are explicit hex codes 0x00 to 0x1F, one per member with none repeated, so reordering
    /// the declarations keeps every value; a new head needs a code not yet used, the next free one
    /// being 0x20. Descriptions do repeat: DPL_06 and MDPL both show 06-DPL, NLD_MM_785 and NLD_STM
    /// both show 08-NLD, and MLD and MLD_No_PD both show 06-MLD. A description therefore cannot be
    /// turned back into a unique member.
    /// </summary>
    public enum LaserHead
    {
        [Description("06-DPL")]
        DPL_06 = 0x00,
        [Description("08-DPL")]
        DPL_08 = 0x01,
        [Description("08-NLD")]
        NLD_MM_785 = 0x02,
        [Description("08-NLD")]
        NLD_STM = 0x03,
        [Description("Skyra")]
        Multiline = 0x04,
        [Description("Trig-Tor")]
        TrigTor = 0x05,
        [Description("Tor")]
        Tor = 0x06,
        [Description("Tor XS")]
        TorXs = 0x07,
        [Description("06-MLD")]
        MLD = 0x08,
        [Description("06-MLD")]
        MLD_No_PD = 0x09,
        [Description("06-DPL")]
        MDPL = 0x0A,
        [Description("Odin")]
        Odin = 0x0B,
        [Description("Odin NB")]
        OdinNb = 0x0C,
        [Description("Zouk")]
        ZoukIII = 0x0D,
        [Description("Calypso")]
        Calypso = 0x0E,
        [Description("Jive")]
        Jive = 0x0F,
        [Description("Flamenco")]
        Flamenco = 0x10,
        [Description("Rumba")]
        Rumba = 0x11,
        [Description("Twist")]
        Twist = 0x12,
        [Description("Blues")]
        Blues = 0x13,
        [Description("Fandango")]
        Fandango = 0x14,
        [Description("Samba")]
        Samba = 0x15,
        [Description("Mambo")]
        Mambo = 0x16,
        [Description("Bolero")]
        Bolero = 0x17,
        [Description("Rogue")]
        Rogue = 0x18,
        [Description("Tec Plate")]
        TecPlate_04 = 0x19,
        [Description("Tor XE")]
        TorXe = 0x1A,
        /// <summary>
        /// Unknown, ANY and None are three distinct values, 0x1B to 0x1D, none of them 0, so
        /// default(LaserHead) is DPL_06 rather than any of them.
        /// </summary>
        [Description("Unknown Head")]
        Unknown = 0x1B,
        [Description("Unknown")]
        ANY = 0x1C,
        [Description("None")]
        None = 0x1D,
        /// <summary>
        /// Wolfpack and MES follow None as 0x1E and 0x1F, so None is not the highest value and
        /// cannot serve as an upper bound.
        /// </summary>
        [Description("Wolfpack")]
        Wolfpack = 0x1E,
        [Description("MES")]
        MES = 0x1F

    }

    /// <summary>
    /// Values are implicit, Gen4 0 up to PSU 13, so default(LaserPlatform) is Gen4 and Unknown is
    /// 10, not a bound. Several texts match LaserHead's (Tor XS, Skyra, Trig-Tor, Tor XE, Zouk),
    /// but the numbers differ: TorXs is 5 here and 0x07 in LaserHead. Casting LaserPlatform.TorXs
    /// to LaserHead therefore yields TrigTor (0x05).
    /// </summary>
    public enum LaserPlatform
    {
        [Description("Gen4")]
        Gen4,
        [Description("Gen5")]
        Gen5,
        [Description("Gen5b")]
        Gen5b,
        [Description("Gen6")]
        Gen6,
        [Description("Gen8")]
        Gen8,
        [Description("Tor XS")]
        TorXs,
        [Description("Skyra")]
        Multiline,
        [Description("Trig-Tor")]
        TrigTor,
        [Description("Compact 05")]
        Compact05,
        [Description("Tor XE")]
        TorXe,
        [Description("Unknown")]
        Unknown,
        [Description("Synotia06")]
        Synotia06,
        [Description("Zouk")]
        Zouk,
        [Description("PSU")]
        PSU
    };
    #endregion

    #region Enumerators
    /// <summary>
    /// Bits of the LED word in the read-all reply: laser diode on, and interlock closed.
    /// </summary>
    public enum LedBit
    {
        /// <summary>
        /// Masks for a bitwise test: LD_ON is bit 2 (0x04) and INTERLOCK_CLOSED is bit 8 (0x100). A
        /// word of 0x104 has both set, while 0x004 has only the first; test with (word &amp;
        /// (int)LedBit.LD_ON) != 0. The enum has no Flags attribute, so an OR of both has no member
        /// name of its own.
        /// </summary>
        LD_ON = 0x04,
        INTERLOCK_CLOSED = 0x100
    }

    /// <summary>
    /// WEB_UNDEFINED is 0 and therefore the default; WEB_ERROR_GENERAL follows as 1, and
    /// WEB_OK_UPTODATE and WEB_OK_NEWAVAILIBLE as 2 and 3.
    /// </summary>
    public enum WebUpdateStatus
    {
        WEB_UNDEFINED = 0,
        WEB_ERROR_GENERAL,
        WEB_OK_UPTODATE,
        WEB_OK_NEWAVAILIBLE
    }
    #endregion
}
