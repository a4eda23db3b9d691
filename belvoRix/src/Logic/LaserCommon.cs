using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Timers;
using System.Globalization;
using CustomPrint = belvoRix.Settings.CustomPrints;

namespace belvoRix.Logic
{
    public abstract class LaserCommon
    {

        #region Declaration

        public bool IsUSB { get; set; }
        protected bool getValues = true;            // Forces GetValues() at once
        protected string serialNumber = "";
        protected string laserModel = "";
        private string firmwareVersion = string.Empty;
        private string firmwareDate = string.Empty;
        private string firmwareBuildDate = string.Empty;
        protected int autostartMode;
        protected float tecsDeltaTemperature = 0.2f;
        protected float maxLaserCurrent = 6.5f;         // A
        protected float maxLaserPower = 3000;           // mW
        protected float minLaserCurrent = 0.25f;        // A
        protected float maxLaserCalibrationPower = 3000; // mW
        protected bool laserActive = true;
        protected int numberOfTicksLaserOnMax = 1000; // Default max for legacy lasers
        protected int numberOfTicksLaserOffMax = 1000; // Default max for legacy lasers

        protected int pollInterval = 600;           // Poll interval (ms)
        protected bool constantPower = true;
        protected string cmdName = string.Empty;
        protected string operatingHours = string.Empty;
        protected bool tecLdCalibrated = true;
        protected float modPowerRangeMax = 500; // mW
        protected float modPowerRangeMin; // mW
        protected bool mod50ohm;
        protected bool modulation;
        protected bool mod1kohm = true;


        public bool IsMilliAmpere { get; set; }

        public bool IsMessageQueueEmpty()
        {
            return serialHandler.QueueSize == 0;
        }
        
        protected SerialHandler serialHandler;
        private DateTime timeOfNextGoh;
        protected System.Timers.Timer timerComm = null;
        protected Dictionary<CommandId, CommandInfo> cmdDict;
        protected Tec[] tecs;

        public event EventHandler<LaserUpdatedEvent> LaserUpdatedEvent;
        public event EventHandler<LaserLogInOutEvent> LaserLogInOutEvent;

        protected float laserCurrentSetPoint = 0;
        protected float laserPowerSetPoint = 0;
        protected float laserCurrent = 0;
        protected float laserPower = 0;
        protected float warmUpCurrent = 0;
        protected float warmUpTime = 0;
        protected float photoDiodeVolt = 0;
        protected float laserDiodeVolt = 0;
        protected float rmsVolt = 0;
        protected float rmsPercent = 0;
        protected float ldKp = 0;
        protected float ldKi = 0;
        protected float minLaserPower = 0;

        protected float laserRepetitionRate = 0;
        protected float laserRepetitionRateSetPoint = 0;
        protected float laserRepetitionRateMax = 0;
        protected float laserRepetitionRateMin = 0;
        protected int numberOfTicksLaserOn = 0; // Number of ticks with laser on.
        protected int numberOfTicksLaserOnMin = 0; // Number of ticks with laser on.
        protected int numberOfTicksLaserOff = 0; // Number of ticks with laser off
        protected int numberOfTicksLaserOffMin = 0; // Number of ticks with laser off
        protected float lowLaserCurrent = 0;
        protected float highLaserCurrent = 0;
        protected bool cdrh = false;
        protected bool autoStart = false;
        protected bool forcedAutostart = false;
        protected bool laserEnabled = false;
        protected bool directInput = false;
        protected int ledBits = 0;
        protected bool keySwitchState = false;
        protected bool _interlock = false;
        protected bool constantCurrent = false;
        protected bool constantRepetitionRate = false;
        protected bool burstMode = false;
        protected bool externalTriggerMode = false;
        protected float currentBaseLevel = 0;
        protected float currentPulse = 0;
        protected float neVolt = 0;
        protected int laserFault = 0;
        protected bool ldCalibrated;
        protected float basePlateTemp = 0;
        protected float boardTemp = 0;

        protected float modCurrent = 0;
        protected float modLth = 0;
        protected float modMlth = 0;
        protected float laserModPower = 0;
        protected int modbm = 2;
        protected bool pollFast;
        protected object valueLock;
        protected int _laserIndex;
        protected bool _multilineLaser;
        protected int _laserWaveLength = 0;
        protected float externalTriggerCurrent = 0;
        protected int externalTriggerPwm = 32768;
        protected bool swModulation = false;
        protected int swModulationPeriod = 0;
        protected int swModulationOn = 0;
        protected int swModulationOnDelay = 0;

        #endregion

        #region Properties

        public string FirmwareHeadVersion { get; protected set; }
        
        #endregion

        #region Constructor

        public LaserCommon(SerialHandler sh, int nTecs, LaserDriver d, LaserHead h)
        {
            tecs = new Tec[nTecs];
            for (int i = 0; i < nTecs; i++)
                tecs[i] = new Tec();

            serialHandler = sh;
            this.Driver = d;
            this.Head = h;
            serialHandler.ResponseReceived += OnResponseReceived;

            timeOfNextGoh = DateTime.Now.AddSeconds(20);
            timerComm = new System.Timers.Timer();
            timerComm.Enabled = false;
            timerComm.Interval = PollInterval;
            timerComm.Elapsed += timerComm_Tick;


            firmwareVersion = "Unknown";
            firmwareDate = "Unknown";
            firmwareBuildDate = "Unknown";

            cmdDict = new Dictionary<CommandId, CommandInfo>();
            BuildDictionary();

            valueLock = new object();
        }
        #endregion

        #region Multiline LaserCommon
        protected LaserCommon parent = null;
        protected IDictionary<int, LaserCommon> _mlLasers = null;

        public LaserCommon Parent
        {
            get { return parent; }
            set { parent = value; }
        }


        public System.Collections.Generic.IDictionary<int, LaserCommon> getMultilineLasers()
        {
            return _mlLasers;
        }

        #endregion
        #region Multiline LaserSettings

        public LaserDriver Driver { get; private set; }
        public LaserHead Head { get; private set; }

        public int LaserId
        { 
            get { return _laserIndex; }
            protected set { lock (valueLock) {_laserIndex = value;} }
        }

        public bool Interlock
        { 
            get { return _interlock; }
            protected set { lock (valueLock) {_interlock = value;} }
        }

        public bool LaserMultiline
        { 
            get { return _multilineLaser; }
            protected set { lock (valueLock) {_multilineLaser = value;} }
        }

        public int LaserWaveLength 
        { 
            get { return _laserWaveLength; }
            protected set { lock (valueLock) {_laserWaveLength = value;} }
        }

        public bool SoftwareModulation 
        {
            get { return swModulation; }
            protected set { lock (valueLock) { swModulation = value; }}
        }

        public int SoftwareModulationPeriod
        {
            get { return swModulationPeriod; }
            protected set { lock (valueLock) { swModulationPeriod = value; } }
        }

        public int SoftwareModulationOn
        {
            get { return swModulationOn; }
            protected set { lock (valueLock) { swModulationOn = value; } }
        }

        public int SoftwareModulationOnDelay
        {
            get { return swModulationOnDelay; }
            protected set { lock (valueLock) { swModulationOnDelay = value; } }
        }

        public float LaserExternalTriggerCurrent
        {
            get { return externalTriggerCurrent; }
            protected set { lock (valueLock) { externalTriggerCurrent = value; } }
        }

        public int LaserExternalTriggerPwm
        {
            get { return externalTriggerPwm; }
            protected set { lock (valueLock) { externalTriggerPwm = value; } }
        }
        
        public int PollInterval
        { 
            get { return pollInterval; }
            private set { lock (valueLock) {pollInterval = value;} }
        }
        public bool PollFast
        {
            get { return pollFast; }
            private set { lock (valueLock) { pollFast = value; } }
        }

        protected bool GetValues
        { 
            get { lock (valueLock) {return getValues;} }
            set { lock (valueLock) {getValues = value;} }
        }

        public int AutoStartMode
        { 
            get { lock (valueLock) { return autostartMode; } }
            set { lock (valueLock) { autostartMode = value; } }
        }

        virtual public bool isAutoStartModeWarmUp
        {
            get { lock (valueLock) { return autostartMode == 3; } }
        }

        virtual public bool isAutoStartModeCompleted
        {
            get { lock (valueLock) { return autostartMode == 4; } }
        }

        public float MaxLaserPower
        { 
            get { lock (valueLock) {return maxLaserPower;} }
            protected set { lock (valueLock) {maxLaserPower = value;} }
        }

        public float MinLaserPower         
        { 
            get { lock (valueLock) {return minLaserPower;} }
            protected set { lock (valueLock) {minLaserPower = value;} }
        }
        
        public float MinLaserCurrent
        { 
            get { lock (valueLock) {return minLaserCurrent;} }
            protected set { lock (valueLock) {minLaserCurrent = value;} }            
        }
        public float MaxLaserCurrent
        { 
            get { lock (valueLock) {return maxLaserCurrent;} }
            protected set { lock (valueLock) {maxLaserCurrent = value;} }
        }
        public float MaxLaserCalibrationPower
        { 
            get { lock (valueLock) {return maxLaserCalibrationPower;} }
            protected set { lock (valueLock) {maxLaserCalibrationPower = value;} }
        }
        public Tec[] GetTecs()
        {
            lock(tecs.SyncRoot)
            {
                return (Tec[])tecs.Clone();
            }
        }

        public string SerialNumber
        { 
            get { lock (valueLock) {return serialNumber;} }
            protected set { lock (valueLock) {serialNumber = value;} }
        }
        public string LaserModel
        { 
            get { lock (valueLock) {return laserModel;} }
            protected set { lock (valueLock) {laserModel = value;} }
        }
        public string FirmwareVersion
        { 
            get {  lock (valueLock) {return firmwareVersion;} }
            protected set { lock (valueLock) {firmwareVersion = value;} }
        }
        public string FirmwareDate
        { 
            get { lock (valueLock) {return firmwareDate;} }
            protected set { lock (valueLock) {firmwareDate = value;} }
        }
        public string FirmwareBuildDate
        { 
            get { lock (valueLock) {return firmwareBuildDate;} }
            protected set { lock (valueLock) {firmwareBuildDate = value;} }
        }
        public string CmdName
        { 
            get { lock (valueLock) {return cmdName;} }
            protected set { lock (valueLock) {cmdName = value;} }
        }
        public string OperatingHours
        { 
            get { lock (valueLock) {return operatingHours;} }
            protected set { lock (valueLock) {operatingHours = value;} }
        }
        public int NumberOfTecs
        { 
            get { lock (valueLock) {return tecs.Length;} }
        }

        public bool LaserEnabled
        { 
            get { lock (valueLock) {return laserEnabled;} }
            protected set { lock (valueLock) {laserEnabled = value;} }
        }

        public bool LaserActive
        { 
            get { lock (valueLock) {return laserActive;} }
            protected set { lock (valueLock) {laserActive = value;} }
        }

        public bool LdCalibrated
        { 
            get { lock (valueLock) {return ldCalibrated;} }
            protected set { lock (valueLock) {ldCalibrated = value;} }
        }

        public bool AutoStart
        { 
            get { lock (valueLock) {return autoStart;} }
            set { lock (valueLock) {autoStart = value;} }
        }

        public bool ForcedAutoStart
        {
            get { lock (valueLock) { return forcedAutostart; } }
            set { lock (valueLock) { forcedAutostart = value; } }
        }

        public bool DirectInput
        { 
            get { lock (valueLock) {return directInput;} }
            set { lock (valueLock) {directInput = value;} }            
        }

        public bool Cdrh
        { 
            get { lock (valueLock) {return cdrh;} }
            set { lock (valueLock) {cdrh = value;} }
        }

        public bool KeySwitchState
        { 
            get { lock (valueLock) {return keySwitchState;} }
            set { lock (valueLock) {keySwitchState = value;} }
        }

        public float LaserCurrentSetPoint
        { 
            get { lock (valueLock) {return laserCurrentSetPoint;} }
            protected set { lock (valueLock) {laserCurrentSetPoint = value;} }
        }
        public float LaserPowerSetPoint
        { 
            get { lock (valueLock) {return laserPowerSetPoint;} }
            protected set { lock (valueLock) {laserPowerSetPoint = value;} }
        }

        public float LaserCurrent
        { 
            get { lock (valueLock) {return laserCurrent;} }
            protected set { lock (valueLock) {laserCurrent = value;} }
        }

        public float LaserPower
        { 
            get { lock (valueLock) {return laserPower;} }
            protected set { lock (valueLock) {laserPower = value;} }
        }

        public float WarmUpCurrent
        { 
            get { lock (valueLock) {return warmUpCurrent;} }
            protected set { lock (valueLock) {warmUpCurrent = value;} }
        }

        public float WarmUpTime
        { 
            get { lock (valueLock) {return warmUpTime;} }
            protected set { lock (valueLock) {warmUpTime = value;} }
        }

        public float PhotoDiodeVoltage
        { 
            get { lock (valueLock) {return photoDiodeVolt;} }
            protected set { lock (valueLock) {photoDiodeVolt = value;} }
        }
        
        public float LaserDiodeVoltage
        {
            get { lock (valueLock) { return laserDiodeVolt; } }
            protected set { lock (valueLock) { laserDiodeVolt = value; } }
        }

        public float RmsVoltage
        {
            get { lock (valueLock) { return rmsVolt; } }
            protected set { lock (valueLock) { rmsVolt = value; } }
        }

        public float RmsPercent
        {
            get { lock (valueLock) { return rmsPercent; } }
            protected set { lock (valueLock) { rmsPercent = value; } }
        }
        
        public int LedBits
        { 
            get { lock (valueLock) {return ledBits;} }
            protected set { lock (valueLock) {ledBits = value;} }
        }

        public bool ConstantCurrent
        {
            get { lock (valueLock) { return constantCurrent; } }
            protected set { lock (valueLock) { constantCurrent = value; } }
        }
        public bool ConstantPower
        {
            get { lock (valueLock) { return constantPower; } }
            protected set { lock (valueLock) { constantPower = value; } }
        }
        public bool ConstantRepetitionRate
        {
            get { lock (valueLock) { return constantRepetitionRate; } }
            protected set { lock (valueLock) { constantRepetitionRate = value; } }
        }
        public bool BurstMode
        {
            get { lock (valueLock) { return burstMode; } }
            protected set { lock (valueLock) { burstMode = value; } }
        }
        public bool ExternalTriggerMode
        {
            get { lock (valueLock) { return externalTriggerMode; } }
            protected set { lock (valueLock) { externalTriggerMode = value; } }
        }
        public int LaserFault
        {
            get { lock (valueLock) { return laserFault; } }
            protected set { lock (valueLock) { laserFault = value; } }
        }
        public float NeVolt
        {
            get { lock (valueLock) { return neVolt; } }
            protected set { lock (valueLock) { neVolt = value; } }
        }

        public bool TecLdCalibrated { 
            get { lock (valueLock) { return tecLdCalibrated; } }
            protected set { lock (valueLock) { tecLdCalibrated = value; } }
        }

        public int ModulationSettings
        {
            get { lock (valueLock) { return modbm; } }
            set { lock (valueLock) { modbm = value; } }
        }

        public float LaserModPower
        {
            get { lock (valueLock) { return laserModPower; } }
            protected set { lock (valueLock) { laserModPower = value; } }
        }
        
        public float BasePlateTemp
        {
            get { lock (valueLock) { return basePlateTemp; } }
            protected set { lock (valueLock) { basePlateTemp = value; } }
        }

        public float BoardTemp
        {
            get { lock (valueLock) { return boardTemp; } }
            protected set { lock (valueLock) { boardTemp = value; } }
        }

        public bool Analog50Ohm
        {
            get { lock (valueLock) { return mod50ohm; } }
            protected set { lock (valueLock) { mod50ohm = value; } }
        }

        public bool Analog1kOhm
        {
            get { lock (valueLock) { return mod1kohm; } }
            protected set { lock (valueLock) { mod1kohm = value; } }
        }


        public bool Modulation
        {
            get { lock (valueLock) { return modulation; } }
            protected set { lock (valueLock) { modulation = value; } }
        }

        public float ModPowerRangeMax
        {
            get { lock (valueLock) { return modPowerRangeMax; } }
            protected set { lock (valueLock) { modPowerRangeMax = value; } }
        }

        public float ModPowerRangeMin
        {
            get { lock (valueLock) { return modPowerRangeMin; } }
            protected set { lock (valueLock) { modPowerRangeMin = value; } }
        }

        public float LaserModCurrent
        {
            get { lock (valueLock) { return modCurrent; } }
            protected set { lock (valueLock) { modCurrent = value; } }
        }
        
        public float LaserModLth
        {
            get { lock (valueLock) { return modLth; } }
            protected set { lock (valueLock) { modLth = value; } }
        }
        
        public float LaserModMlth
        {
            get { lock (valueLock) { return modMlth; } }
            set { lock (valueLock) { modMlth = value; } }
        }

        public float LdKi {
            get { lock (valueLock) { return ldKi; } }
            protected set { lock (valueLock) { ldKi = value; } }
        }

        public float LdKp {
            get { lock (valueLock) { return ldKp; } }
            protected set { lock (valueLock) { ldKp = value; } }
        }

        public float TecsDeltaTemperature
        {
            get { lock (valueLock) { return tecsDeltaTemperature; } }
            protected set { lock (valueLock) { tecsDeltaTemperature = value; } }
        }

        public float LaserDiodeVolt
        {
            get { lock (valueLock) { return laserDiodeVolt; } }
            protected set { lock (valueLock) { laserDiodeVolt = value; } }
        }

        public float LaserRepetitionRate
        {
            get { lock (valueLock) { return laserRepetitionRate; } }
            protected set { lock (valueLock) { laserRepetitionRate = value; } }
        }

        public float LaserRepetitionRateSetPoint
        {
            get { lock (valueLock) { return laserRepetitionRateSetPoint; } }
            protected set { lock (valueLock) { laserRepetitionRateSetPoint = value; } }
        }

        public float LaserRepetitionRateMax
        {
            get { lock (valueLock) { return laserRepetitionRateMax; } }
            protected set { lock (valueLock) { laserRepetitionRateMax = value; } }
        }

        public float LaserRepetitionRateMin
        {
            get { lock (valueLock) { return laserRepetitionRateMin; } }
            protected set { lock (valueLock) { laserRepetitionRateMin = value; } }
        }

        public int NumberOfTicksLaserOn
        {
            get { lock (valueLock) { return numberOfTicksLaserOn; } }
            protected set { lock (valueLock) { numberOfTicksLaserOn = value; } }
        }

        public int NumberOfTicksLaserOnMax
        {
            get { lock (valueLock) { return numberOfTicksLaserOnMax; } }
            protected set { lock (valueLock) { numberOfTicksLaserOnMax = value; } }
        }

        public int NumberOfTicksLaserOnMin
        {
            get { lock (valueLock) { return numberOfTicksLaserOnMin; } }
            protected set { lock (valueLock) { numberOfTicksLaserOnMin = value; } }
        }

        public int NumberOfTicksLaserOff
        {
            get { lock (valueLock) { return numberOfTicksLaserOff; } }
            protected set { lock (valueLock) { numberOfTicksLaserOff = value; } }
        }

        public int NumberOfTicksLaserOffMax
        {
            get { lock (valueLock) { return numberOfTicksLaserOffMax; } }
            protected set { lock (valueLock) { numberOfTicksLaserOffMax = value; } }
        }

        public int NumberOfTicksLaserOffMin
        {
            get { lock (valueLock) { return numberOfTicksLaserOffMin; } }
            protected set { lock (valueLock) { numberOfTicksLaserOffMin = value; } }
        }

        public float LowLaserCurrent
        {
            get { lock (valueLock) { return lowLaserCurrent; } }
            protected set { lock (valueLock) { lowLaserCurrent = value; } }
        }

        public float HighLaserCurrent
        {
            get { lock (valueLock) { return highLaserCurrent; } }
            protected set { lock (valueLock) { highLaserCurrent = value; } }
        }

        public float CurrentBaseLevel
        {
            get { lock (valueLock) { return currentBaseLevel; } }
            protected set { lock (valueLock) { currentBaseLevel = value; } }
        }
        public float CurrentPulse
        {
            get { lock (valueLock) { return currentPulse; } }
            protected set { lock (valueLock) { currentPulse = value; } }
        }

        #endregion

        #region Commands

        public virtual bool IsConnected()
        {
            return serialHandler.IsSerialPortOpen;
        }

        public virtual bool SetPower(float power)
        {
            if (power < MinLaserPower || power > MaxLaserPower)
            {
                return false;
            }

            SendCommand(CommandId.SetLaserPower, power.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual void GetPower()
        {
            SendCommand(CommandId.GetLaserPower, "");
        }

        public virtual void ReadAll()
        {
            SendCommand(CommandId.ReadAll, "");
        }

        public virtual bool SetCurrent(float current)
        {
            if (current < MinLaserCurrent || current > MaxLaserCurrent)
            {
                return false;
            }

            SendCommand(CommandId.SetLaserCurrent, current.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual void GetCurrent()
        {
            SendCommand(CommandId.GetLaserCurrent, "");
        }

        public virtual bool SetLaserRepetitionRate(float rate)
        {
            if (rate < LaserRepetitionRateMin || rate > LaserRepetitionRateMax)
            {
                return false;
            }

            SendCommand(CommandId.SetLaserRepetitionRate, rate.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual void GetLaserRepetitionRate()
        {
            SendCommand(CommandId.GetLaserRepetitionRate, "");
        }

        public virtual void GetMaxLaserRepetitionRate()
        {
            SendCommand(CommandId.GetMaxLaserRepetitionRate, "");
        }

        public virtual bool SetWarmUpCurrent(float current)
        {
            if (current < MinLaserCurrent || current > MaxLaserCurrent)
            {
                return false;
            }

            SendCommand(CommandId.SetAutostartWarmUpCurrent, current.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual void GetWarmUpCurrent()
        {
            SendCommand(CommandId.GetAutostartWarmUpCurrent, "");
        }


        public virtual bool SetWarmUpDelay(int current)
        {
            if (current < 0)
            {
                return false;
            }

            SendCommand(CommandId.SetWarmUpDelay, current.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual void SetLaserOn()
        {
                SendCommand(CommandId.LaserDiodeEnable, "");
        }

        public virtual void SetLaserOff()
        {
                SendCommand(CommandId.LaserDisable, "");
        }

        public virtual void GetWarmUpDelay()
        {
            SendCommand(CommandId.GetWarmUpDelay, "");
        }

        public virtual void EnableTec1()
        {
                SendCommand(CommandId.EnableTec1, "");
        }

        public virtual void DisableTec1()
        {
                SendCommand(CommandId.DisableTec1, "");
        }

        public virtual void EnableTec2()
        {
                SendCommand(CommandId.EnableTec2, "");
        }

        public virtual void DisableTec2()
        {
                SendCommand(CommandId.DisableTec2, "");
        }

        public virtual void EnableTec3()
        {
                SendCommand(CommandId.EnableTec3, "");
        }

        public virtual void DisableTec3()
        {
                SendCommand(CommandId.DisableTec3, "");
        }

        public virtual void EnableTec4()
        {
                SendCommand(CommandId.EnableTec4, "");
        }

        public virtual void DisableTec4()
        {
                SendCommand(CommandId.DisableTec4, "");
        }

        public virtual void EnableTec5()
        {
                SendCommand(CommandId.EnableTec5, "");
        }

        public virtual void DisableTec5()
        {
                SendCommand(CommandId.DisableTec5, "");
        }

        public virtual void GetTec1EnabledState()
        {
            SendCommand(CommandId.GetTec1EnabledState, "");
        }

        public virtual void GetTec2EnabledState()
        {
            SendCommand(CommandId.GetTec2EnabledState, "");
        }

        public virtual void GetTec3EnabledState()
        {
            SendCommand(CommandId.GetTec3EnabledState, "");
        }

        public virtual void GetTec4EnabledState()
        {
            SendCommand(CommandId.GetTec4EnabledState, "");
        }

        public virtual void GetTec5EnabledState()
        {
            SendCommand(CommandId.GetTec5EnabledState, "");
        }

        public virtual void RunTec()
        {
            SendCommand(CommandId.RunTec, "");
        }

        public virtual void StopTec()
        {
            SendCommand(CommandId.StopTec, "");
        }

        public virtual void RunTec1()
        {
            SendCommand(CommandId.RunTec1, "");
        }

        public virtual void StopTec1()
        {
            SendCommand(CommandId.StopTec1, "");
        }

        public virtual void RunTec2()
        {
            SendCommand(CommandId.RunTec2, "");
        }

        public virtual void StopTec2()
        {
            SendCommand(CommandId.StopTec2, "");
        }

        public virtual void RunTec3()
        {
            SendCommand(CommandId.RunTec3, "");
        }

        public virtual void StopTec3()
        {
            SendCommand(CommandId.StopTec3, "");
        }

        public virtual void RunTec4()
        {
            SendCommand(CommandId.RunTec4, "");
        }

        public virtual void StopTec4()
        {
            SendCommand(CommandId.StopTec4, "");
        }

        public virtual void RunTec5()
        {
            SendCommand(CommandId.RunTec5, "");
        }

        public virtual void StopTec5()
        {
            SendCommand(CommandId.StopTec5, "");
        }

        public virtual void SetTecTemp(string temp)
        {
            SendCommand(CommandId.SetTecTemperature, temp);
        }

        public virtual void GetTecTemp()
        {
            SendCommand(CommandId.GetTecTemperature, "");
        }

        public virtual void SetTec1Temp(string temp)
        {
            SendCommand(CommandId.SetTec1Temperature, temp);
        }

        public virtual void GetTec1Temp()
        {
            SendCommand(CommandId.GetTec1Temperature, "");
        }

        public virtual void SetTec2Temp(string temp)
        {
            SendCommand(CommandId.SetTec2Temperature, temp);
        }

        public virtual void GetTec2Temp()
        {
            SendCommand(CommandId.GetTec2Temperature, "");
        }

        public virtual void SetTec3Temp(string temp)
        {
            SendCommand(CommandId.SetTec3Temperature, temp);
        }

        public virtual void GetTec3Temp()
        {
            SendCommand(CommandId.GetTec3Temperature, "");
        }

        public virtual void SetTec4Temp(string temp)
        {
            SendCommand(CommandId.SetTec4Temperature, temp);
        }

        public virtual void GetTec4Temp()
        {
            SendCommand(CommandId.GetTec4Temperature, "");
        }

        public virtual void SetTec5Temp(string temp)
        {
            SendCommand(CommandId.SetTec5Temperature, temp);
        }

        public virtual void GetTec5Temp()
        {
            SendCommand(CommandId.GetTec5Temperature, "");
        }

        public virtual bool SetCalibratePower(float power)
        {
            if (power < MinLaserPower || power > MaxLaserCalibrationPower)
            {
                return false;
            }

            SendCommand(CommandId.CalibrateWattsPerVolt, power.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual bool SetCalibrateLowPower(float power)
        {
            if (power < MinLaserPower || power > MaxLaserCalibrationPower)
            {
                return false;
            }

            SendCommand(CommandId.CalibrateLowPower, power.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual bool SetCalibrateHighPower(float power)
        {
            if (power < MinLaserPower || power > MaxLaserCalibrationPower)
            {
                return false;
            }

            SendCommand(CommandId.CalibrateHighPower, power.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual bool SetCalibrateHighRepetitionRate(float hz)
        {
            if (hz < LaserRepetitionRateMin || hz > LaserRepetitionRateMax)
            {
                return false;
            }

            SendCommand(CommandId.CalibrateHighRepetitionRate, hz.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual bool SetCalibrateLowRepetitionRate(float hz)
        {
            if (hz < LaserRepetitionRateMin || hz > LaserRepetitionRateMax)
            {
                return false;
            }

            SendCommand(CommandId.CalibrateLowRepetitionRate, hz.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual void GetCalibrationPointHzPerVolt()
        {
            SendCommand(CommandId.GetCalibrationPointHzPerVolt, "");
        }

        public virtual void Restart()
        {
            SendCommandPrioritized(CommandId.Restart, "");
        }

        public virtual void Abort()
        {
            SendCommandPrioritized(CommandId.Abort, "");
        }

        public virtual void SetCmdName(string cmdName)
        {
            SendCommand(CommandId.SetCmdName, cmdName);
            GetValues = true;
        }

        public virtual void GetAutostartMode()
        {
            SendCommand(CommandId.GetAutostartMode, "");
        }

        public virtual void EnterCpMode()
        {
            SendCommandPrioritized(CommandId.EnterCpMode, "");
            GetValues = true;
        }

        public virtual void EnterCcMode()
        {
            SendCommandPrioritized(CommandId.EnterCcMode, "");
            GetValues = true;
        }

        public virtual void EnterConstantRepetitionRate()
        {
            SendCommandPrioritized(CommandId.EnterConstantRepetitionRate, "");
            GetValues = true;
        }

        public virtual void EnterBurstMode()
        {
            SendCommandPrioritized(CommandId.EnterBurstMode, "");
            GetValues = true;
        }

        public virtual void SetPidForTec(string pid)
        {
            SendCommand(CommandId.SetPidForTec, pid);
        }

        public virtual void GetPidForTec()
        {
            SendCommand(CommandId.GetPidForTec, "");
        }
        
        public virtual bool SetPidForTec(int tec, string pid)
        {
            switch(tec)
            {
            case 0:
                SendCommand(CommandId.SetPidForTec1, pid);
                break;
            case 1:
                SendCommand(CommandId.SetPidForTec2, pid);
                break;
            case 2:
                SendCommand(CommandId.SetPidForTec3, pid);
                break;
            case 3:
                SendCommand(CommandId.SetPidForTec4, pid);
                break;
            case 4:
                SendCommand(CommandId.SetPidForTec5, pid);
                break;
            default:
                return false;
            }
            return true;
        }
        
        public virtual bool GetPidForTec(int tec)
        {
            switch(tec)
            {
            case 0:
                SendCommand(CommandId.GetPidForTec1, "");
                break;
            case 1:
                SendCommand(CommandId.GetPidForTec2, "");
                break;
            case 2:
                SendCommand(CommandId.GetPidForTec3, "");
                break;
            case 3:
                SendCommand(CommandId.GetPidForTec4, "");
                break;
            case 4:
                SendCommand(CommandId.GetPidForTec5, "");
                break;
            default:
                return false;
            }
            return true;
        }
        
        public virtual void SetIPLogCurrent(float inext)
        {
            SendCommand(CommandId.SetIpLogCurrent, inext.ToString(new CultureInfo("en-US")));
        }

        public virtual void EnableAutoStart()
        {
            SendCommand(CommandId.EnableAutostart, "");
            GetValues = true;
        }

        public virtual void DisableAutoStart()
        {
            SendCommand(CommandId.DisableAutostart, "");
            GetValues = true;
        }

        public virtual void EnableKeySwitch()
        {
            SendCommand(CommandId.EnableKeySwitch, "");
            GetValues = true;
        }

        public virtual void GetLaserModelNumber()
        {
            SendCommand(CommandId.GetLaserModel, "");
        }

        public virtual void DisableKeySwitch()
        {
            SendCommand(CommandId.DisableKeySwitch, "");
            GetValues = true;
        }

        public virtual void Enable5VDirectInputStart()
        {
            SendCommand(CommandId.Enable5VDirectInputStart, "");
            GetValues = true;
        }

        public virtual void Disable5VDirectInputStart()
        {
            SendCommand(CommandId.Disable5VDirectInputStart, "");
            GetValues = true;
        }

        public virtual void ClearFault()
        {
            SendCommand(CommandId.ClearFault, "");
            GetValues = true;
        }

        public virtual void EnableTec()
        {
                SendCommand(CommandId.EnableTec, "");
        }

        public virtual void DisableTec()
        {
                SendCommand(CommandId.DisableTec, "");
        }

        public virtual void GetTecEnabledState()
        {
            SendCommand(CommandId.GetTecEnabledState, "");
        }


        public bool SetLaserModPower(float modPower)
        {
            if (modPower >= ModPowerRangeMin && modPower <= ModPowerRangeMax)
            {
                SendCommand(CommandId.SetLaserModPower, modPower.ToString(new CultureInfo("en-US")));

                return true;
            }
            return false;
        }

        public bool SetLaserModCurrent(float modCurrent)
        {
            if (modCurrent >= 0 && modCurrent >= modLth)
            {
                SendCommand(CommandId.SetModulationCurrent, modCurrent.ToString(new CultureInfo("en-US")));

                return true;
            }
            return false;
        }


        public void GetLaserModCurrent()
        {
            SendCommand(CommandId.GetModulationCurrent, "");
        }


        public bool SetLaserModLowerThreashold(float lth)
        {
            if (lth >= 0 && lth <= modMlth)
            {
                SendCommand(CommandId.SetLowerThreasold, lth.ToString(new CultureInfo("en-US")));

                return true;
            }
            return false;
        }

        public void GetLaserModLowerThreashold()
        {
            SendCommand(CommandId.GetLowerThreasold, "");
        }

        public bool SetLaserModMaximumLowerThreashold(float mlth)
        {
            if (mlth >= 0 )
            {
                SendCommand(CommandId.SetMaximumLowerThreashold, mlth.ToString(new CultureInfo("en-US")));

                return true;
            }
            return false;
        }

        public void GetLaserModMaximumLowerThreashold()
        {
            SendCommand(CommandId.GetMaximumLowerThreashold, "");
        }


        public void GetLaserModPower()
        {
            SendCommand(CommandId.GetLaserModPower, "");
        }

        public void EnterModMode()
        {
            SendCommand(CommandId.EnterModMode, "");
            GetValues = true;
        }

        public void SetDigitalModulationEnabledState(string state)
        {
            SendCommand(CommandId.SetDigitalModulationEnabledState, state);
        }

        public void SetAnalogModulationEnabledState(string state)
        {
            SendCommand(CommandId.SetAnalogModulationEnabledState, state);
        }

        public void GetDigitalModulationEnabledState()
        {
            SendCommand(CommandId.GetDigitalModulationEnabledState, "");
        }

        public void GetAnalogModulationEnabledState()
        {
            SendCommand(CommandId.GetAnalogModulationEnabledState, "");
        }

        public void SetAnalogLowImpedanceState(string state)
        {
            SendCommand(CommandId.SetAnalogLowImpedanceState, state);
        }

        public void GetAnalogLowImpedanceState()
        {
            SendCommand(CommandId.GetAnalogLowImpedanceState, "");
        }

        public abstract void ParseGetOperationModeResonse(string resp);

        public abstract bool SaveCommand(string commandFilePath, out string message);

        public void EnterOnOffMode()
        {
            SendCommand(CommandId.EnterOnOffMode, "");
            GetValues = true;
        }

        public void ExitOnOffMode()
        {
            SendCommand(CommandId.ExitOnOffMode, "");
            GetValues = true;
        }

        public virtual bool SetSoftwareModulationPeriod(int p)
        {
            if (p < 0 || p < SoftwareModulationOn)
            { return false; }
            return this.SendCommand(CommandId.SetSwModulationPeriod, p.ToString());
        }
        
        public virtual bool SetSoftwareModulationOn(int p)
        {
            if (p < 0 || p > SoftwareModulationPeriod)
            { return false; }
            return this.SendCommand(CommandId.SetSwModulationOn, p.ToString());
        }
        
        public virtual bool SetSoftwareModulationOnDelay(int p)
        {
            if (p < 0 || p > (SoftwareModulationPeriod - SoftwareModulationOn))
            { return false; }
            return this.SendCommand(CommandId.SetSwModulationOnDelay, p.ToString());
        }
        
        public virtual bool SetSoftwareModulationState(int p)
        {
            if (p < 0)
            { return false; }
            return this.SendCommand(CommandId.SetSwModulation, p.ToString());
        }

                //// EXTERNAL TRIGGER MODE
        public virtual void EnterExternalTriggerMode()
        {
            SendCommand(CommandId.EnterExternalTriggerMode, "");
            GetValues = true;
        }

        public virtual bool SetExternalTriggerPwm(int pwm)
        {
            if (pwm < 0 || pwm > 0xFFFF)
            { return false; }
            return this.SendCommand(CommandId.SetExternalTriggerPwm, pwm.ToString());
        }
        
        public virtual void GetExternalTriggerPwm()
        {
            this.SendCommand(CommandId.GetExternalTriggerPwm, "");
        }
                
        public virtual bool SetExternalTriggerCurr(float curr)
        {
            if (curr < MinLaserCurrent ||  curr > MaxLaserCurrent)
            { return false; }
            return this.SendCommand(CommandId.SetExternalTriggerCurr, curr.ToString(new CultureInfo("en-US")));
        }
        
        public virtual void GetExternalTriggerCurr()
        {
            this.SendCommand(CommandId.GetExternalTriggerCurr, "");
        }
        
        public virtual void SetExternalTriggerDac(string dac)
        {
            this.SendCommand(CommandId.SetExternalTriggerDac, dac);
        }
        
        public virtual void GetExternalTriggerDac()
        {
            this.SendCommand(CommandId.GetExternalTriggerDac, "");
        }
        
        public virtual void GetSofwareModulationState()
        {
            this.SendCommand(CommandId.GetSwModulation, "");
        }

        public virtual void GetSoftwareModulationOn()
        {
            this.SendCommand(CommandId.GetSwModulationOn, "");
        }

        public virtual void GetSoftwareModulationPeriod()
        {
            this.SendCommand(CommandId.GetSwModulationPeriod, "");
        }

        public virtual void GetSoftwareModulationOnDelay()
        {
            this.SendCommand(CommandId.GetSwModulationOnDelay, "");
        }
#endregion

        #region get

        public virtual bool SetNumberOfTicksLaserOn(int ticks)
        {
            if (ticks < NumberOfTicksLaserOnMin || ticks > NumberOfTicksLaserOnMax)
            {
                return false;
            }
            SendCommand(CommandId.SetNumberOfTicksLaserOn, ticks.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual void GetNumberOfTicksLaserOn()
        {
            SendCommand(CommandId.GetNumberOfTicksLaserOn, "");
        }

        public virtual bool SetNumberOfTicksLaserOff(int ticks)
        {
            if (ticks < NumberOfTicksLaserOffMin || ticks > NumberOfTicksLaserOffMax)
            {
                return false;
            }
            SendCommand(CommandId.SetNumberOfTicksLaserOff, ticks.ToString());

            return true;
        }

        public virtual void GetNumberOfTicksLaserOff()
        {
            SendCommand(CommandId.GetNumberOfTicksLaserOff, "");
        }

        public virtual bool SetLowLaserCurrent(float current)
        {
            if (current < MinLaserCurrent || current > MaxLaserCurrent)
            {
                return false;
            }

            SendCommand(CommandId.SetLowLaserCurrent, current.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual void GetLowLaserCurrent()
        {
            SendCommand(CommandId.GetLowLaserCurrent, "");
        }

        public virtual bool SetHighLaserCurrent(float current)
        {
            if (current < MinLaserCurrent || current > MaxLaserCurrent)
            {
                return false;
            }

            SendCommand(CommandId.SetHighLaserCurrent, current.ToString(new CultureInfo("en-US")));

            return true;
        }

        public virtual void GetHighLaserCurrent()
        {
            SendCommand(CommandId.GetHighLaserCurrent, "");
        }

        public virtual void SetWavelength(float wave)
        {
            SendCommand(CommandId.SetWavelength, wave.ToString(new CultureInfo("en-US")));
            GetValues = true;
        }

        public virtual void GetWavelength()
        {
            SendCommand(CommandId.GetWavelength, "");
        }

        public virtual void GetLaserWavelength()
        {
            SendCommand(CommandId.GetLaserWaveLength, "");
        }
        
        public virtual void SetLaserWavelength(int wave)
        {
            SendCommand(CommandId.SetLaserWaveLength, wave.ToString(new CultureInfo("en-US")));
        }
        
        public virtual string GetWavelengthVector(int row, bool syncronous = false)
        {
            if (syncronous)
            {
                return SendSynchronousCommand(AsString(CommandId.GetWavelengthVector, row.ToString()));
            }
            else
            {
                SendCommand(CommandId.GetWavelengthVector, row.ToString());
                return "";
            }
        }

        #endregion

        #region Connect

        public bool Connect()
        {
            if (serialHandler.IsSerialPortOpen)
            {
                timerComm.Enabled = true;
                GetValues = true;

                GetValuesFromLaser();
                return true;
            }
            else
            {
                return false;
            }
        }

        public void Disconnect()
        {
            timerComm.Enabled = false;

            this.LaserUpdatedEvent = null;
        }

        #endregion

        #region Send commands

        protected virtual bool SendCommand(CommandId commandId, string arg)
        {
            if (!IsConnected())
            {
                return false;
            }

            if (!serialHandler.SendCommand(new CommandResponse(commandId, arg, AsString(commandId, arg), LaserId)))
            {
                return false;
            }

            return true;
        }

        protected virtual bool SendCommandPrioritized(CommandId commandId, string arg)
        {
            if (!IsConnected())
            {
                return false;
            }

            if (!serialHandler.SendCommandPrioritized(new CommandResponse(commandId, arg, AsString(commandId, arg), LaserId)))
            {
                return false;
            }

            return true;
        }

        public bool SendCommand(string cmd)
        {
            return SendCommand(null, cmd);
        }

        public void SetLaserActive(bool laserActive)
        {
            SendCommand(CommandId.SetLaserActive, laserActive ? "1" : "0");
        }

        public bool GetLaserActive()
        {
            return SendCommand(CommandId.GetLaserActive, "");
        }

        public virtual bool SendCommand(object sender, string cmd)
        {
            // The command here comes from an IQ Command box. We do not change the suffix.
            string key, args;
            ParseToKeyAndArgs(cmd, out key, out args);
            CommandId commandId = FindKey(key);
            if (!serialHandler.SendCommand(new CommandResponse(sender, commandId, args, AsString(commandId, args))))
            {
                return false;
            }
            return true;
        }



        public virtual bool SendRawCommand(object sender, string cmd){
            string key, args;
            ParseToKeyAndArgs(cmd, out key, out args);
            CommandId commandId = FindKey(key);
            if (!serialHandler.SendCommand(new CommandResponse(sender, commandId, args, cmd, LaserId)))
            {
                return false;
            }
            return true;
        }

        private void ParseToKeyAndArgs(string cmd, out string key, out string args)
        {
            string newCmd = cmd;
            newCmd = newCmd.TrimEnd('\r');
            int idx = newCmd.IndexOf(' ');
            if (idx >= 0)
            {
                key = newCmd.Substring(0, idx);
                args = newCmd.Substring(idx + 1);
            }
            else
            {
                key = newCmd;
                args = "";
            }
        }

        #endregion

        #region Parse responses

        protected abstract void ParseReadAllSetPointsResponse(string resp);
        protected abstract void ParseReadAllResponse(string resp);

        protected void ParseGetCommandNameResponse(string resp)
        {
            CmdName = resp;
        }

        protected void GetOperatingHoursResponse(string resp)
        {
            OperatingHours = resp;
        }

        protected void ParseFloatResponse(string resp, out float outVar, float defaultValue)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                outVar = val;
            }
            else
            {
                outVar = defaultValue;
            }
        }

        public void ParseGetLaserCurrentResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                LaserCurrentSetPoint = val;
            }
        }

        protected void ParseGetWarmUpCurrentResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                WarmUpCurrent = val;
            }
        }

        protected void ParseGetWarmUpTimeResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                WarmUpTime = val;
            }
        }

        protected void ParseGetDeltaTempResponse(string resp)
        {
            ParseFloatResponse(resp, out float val, 0.2f);
            TecsDeltaTemperature = val;
            lock (tecs.SyncRoot)
            {
                foreach (Tec tec in tecs)
                {
                    tec.Delta = TecsDeltaTemperature;
                }
            }
        }

        public void ParseReadLaserCurrentResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                LaserCurrent = val;
            }
        }

        protected void ParseReadLaserDiodeVoltageResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                LaserDiodeVolt = val;
            }
        }

        protected void ParseReadRmsVoltageResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                RmsVoltage = val;
            }
        }

        protected void ParseReadRmsPercentResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                RmsPercent = val;
            }
        }

        public void ParseReadPhotoDiodeVoltageResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                PhotoDiodeVoltage = val;
            }
        }

        public void ParseReadLaserPowerResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                LaserPower = val;
            }
        }

        public void ParseGetLaserPowerResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                LaserPowerSetPoint = val;
            }
        }

        protected void ParseGetPidResponse(string[] args, int startIdx, int tecIdx)
        {
            float proportional, integral, derivative;

            if (!float.TryParse(args[startIdx], NumberStyles.Float, new CultureInfo("en-US"), out proportional))
                return;

            if (!float.TryParse(args[startIdx+1], NumberStyles.Float, new CultureInfo("en-US"), out integral))
                return;

            if (!float.TryParse(args[startIdx+2], NumberStyles.Float, new CultureInfo("en-US"), out derivative))
                return;

            lock (tecs.SyncRoot)
            {
                tecs[tecIdx].PidData(proportional, integral, derivative);
            }
        }

        protected void ParseGetPidResponse(CommandResponse resp, int tecIdx)
        {
            string[] args = resp.Resp.Split(new char[] {' '}, 3);
            ParseGetPidResponse(args, 0, tecIdx);
        }

        protected void ParseGetTempResponse(string resp, int tecIdx)
        {
            float temp = 0;
            lock (tecs.SyncRoot)
            {
                if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out temp))
                {
                    tecs[tecIdx].SetPoint = temp;
                }
            }
        }

        protected void ParseReadTempResponse(string resp, int tecIdx)
        {
            lock (tecs.SyncRoot)
            {
                float temp;
                if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out temp))
                {
                    tecs[tecIdx].Temp = temp;
                }
            }
        }

        protected void ParseReadTecRunningResponse(string resp, int tecIdx)
        {
            lock (tecs.SyncRoot)
            {
                int running;
                if (int.TryParse(resp, out running))
                {
                    tecs[tecIdx].Running = (running == 1);
                }
            }
        }

        private void ParseReadNeVoltResponse(string resp)
        {
            float neVal;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out neVal))
            {
                NeVolt = neVal;
            }
        }

        protected void ParseReadDriveResponse(string resp, int tecIdx)
        {
            lock (tecs.SyncRoot)
            {
                float drive;
                if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out drive))
                {
                    tecs[tecIdx].Drive = drive;
                }
            }
        }

        private void ParseGetMaxDriveResponse(string resp, int tecIdx)
        {
            lock (tecs.SyncRoot)
            {
                if (tecIdx < 0 || tecIdx >= tecs.Length)
                {
                    return;
                }

                float maxDrive;
                if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out maxDrive))
                {
                    tecs[tecIdx].MaxDrive = maxDrive;
                }
            }
        }

        private void ParseGetMaxLaserCurrentResponse(string resp)
        {
            float maxCurr;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out maxCurr))
            {
                MaxLaserCurrent = maxCurr;
            }
        }

        private void ParseGetMaxLaserPowerResponse(string resp)
        {
            float maxLaserPower;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out maxLaserPower))
            {
                MaxLaserPower = maxLaserPower;
            }
        }

        private void ParseGetLaserPidResponse(string resp)
        {
            if (resp.Split(' ').Length == 2)
            {
                String[] args = resp.Split(' ');
                lock (valueLock)
                {
                    ParseFloatResponse(args[0], out float val, 0);
                    ldKp = val;
                    ParseFloatResponse(args[1], out val, 0);
                    ldKi = val;
                }
            }
        }

        protected virtual void ParseGetLaserRepetitionRateResponse(string resp)
        {
            float repetRate;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out repetRate))
            {
                LaserRepetitionRateSetPoint = repetRate;
            }
        }

        protected virtual void ParseReadLaserRepetitionRateResponse(string resp)
        {
            float repetRate;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out repetRate))
            {
                LaserRepetitionRate = repetRate;
            }
        }

        protected virtual void ParseGetMaxLaserRepetitionRateResponse(string resp)
        {
            float maxRepetRate;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out maxRepetRate))
            {
                LaserRepetitionRateMax = maxRepetRate;
            }
        }

        protected virtual void ParseGetNumberOfTicksLaserOnResponse(string resp)
        {
            int tempTicksLaserOn;
            if (int.TryParse(resp, out tempTicksLaserOn))
            {
                NumberOfTicksLaserOn = tempTicksLaserOn;
            }
        }

        protected virtual void ParseGetNumberOfTicksLaserOffResponse(string resp)
        {
            int tempTicksLaserOff;
            if (int.TryParse(resp, out tempTicksLaserOff))
            {
                NumberOfTicksLaserOff = tempTicksLaserOff;
            }
        }

        protected virtual void ParseGetLowLaserCurrentResponse(string resp)
        {
            float lowCurr;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out lowCurr))
            {
                LowLaserCurrent = lowCurr;
            }
        }

        protected virtual void ParseGetLaserWaveLenthResponse(string resp)
        {
            int wvl;
            if (int.TryParse(resp, out wvl))
            {
                LaserWaveLength = wvl;
            }
        }


        protected virtual void ParseGetSoftwareModResponse(string resp)
        {
            SoftwareModulation = resp.Contains("1") ? true : false;

        }

        protected virtual void ParseGetSoftwareModPeriodResponse(string resp)
        {
            int p;
            if (int.TryParse(resp, out p))
            {
                SoftwareModulationPeriod = p;
            }
        }

        protected virtual void ParseGetSoftwareModOnResponse(string resp)
        {
            int p;
            if (int.TryParse(resp, out p))
            {
                SoftwareModulationOn = p;
            }
        }

        protected virtual void ParseGetSoftwareModOnDelayResponse(string resp)
        {
            int p;
            if (int.TryParse(resp, out p))
            {
                SoftwareModulationOnDelay = p;
            }
        }

        protected virtual void ParseGetExternalTriggerPwmResponse(string resp)
        {
            int p;
            if (int.TryParse(resp, out p))
            {
                LaserExternalTriggerPwm = p;
            }
        }

        protected virtual void ParseGetExternalTriggerCurrentResponse(string resp)
        {
            float val;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out val))
            {
                LaserExternalTriggerCurrent = val;
            }
        }

        protected virtual void ParseGetHighLaserCurrentResponse(string resp)
        {
            float highCurr;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out highCurr))
            {
                HighLaserCurrent = highCurr;
            }
        }

        protected virtual void ParseGetSerialNumberResponse(string resp)
        {
            SerialNumber = resp;
        }

        protected virtual void ParseGetLaserModelResponse(string resp)
        {
            LaserModel = resp;
        }

        protected virtual void ParseGetCurrentBaseLevelResponse(string resp)
        {
            float curr;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out curr))
            {
                CurrentBaseLevel = curr;
            }
        }

        protected virtual void ParseGetPulseCurrentResponse(string resp)
        {
            float curr;
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out curr))
            {
                CurrentPulse = curr;
            }
        }

        protected virtual void ProcessResponse(CommandResponse resp)
        {
            if (resp.SenderId != this.LaserId)
            {
                return;
            }

            if (resp.Resp.StartsWith("Syntax error:"))
            {
                if (this.LaserUpdatedEvent != null)
                {
                    this.LaserUpdatedEvent(null, new LaserUpdatedEvent(resp));
                }
                return;
            }

            #if (!COMMANDS_GENERIC)
            switch (resp.CommandId)
            {
            case CommandId.ReadAll:
                ParseReadAllResponse(resp.Resp);                
                break;
            case CommandId.ReadAllSetPoints:
                ParseReadAllSetPointsResponse(resp.Resp);                
                break;
            case CommandId.GetCmdName:
                ParseGetCommandNameResponse(resp.Resp);
                break;
            case CommandId.GetOperatingHours:
                GetOperatingHoursResponse(resp.Resp);
                break;
            case CommandId.GetLaserEnableState2:
                LaserEnabled = resp.Resp.Contains("1");
                break;
            case CommandId.LaserDiodeEnable:
                LaserEnabled = true;
                break;
            case CommandId.LaserDisable:
                LaserEnabled = false;
                break;
            case CommandId.GetLaserActive:
                if (resp.Resp == "0")
                    {laserActive = false;}
                else if (resp.Resp == "1")
                    {laserActive = true;}
                break;
            case CommandId.GetAutostartState:
                AutoStart = resp.Resp.Contains("1");
                break;
            case CommandId.GetAutostartWarmUpCurrent:
                ParseGetWarmUpCurrentResponse(resp.Resp);
                break;
            case CommandId.GetWarmUpDelay:
                ParseGetWarmUpTimeResponse(resp.Resp);
                break;
            case CommandId.GetLaserCurrent:
                ParseGetLaserCurrentResponse(resp.Resp);
                break;
            case CommandId.ReadLaserCurrent:
                ParseReadLaserCurrentResponse(resp.Resp);
                break;
            case CommandId.ReadPhotoDiodeVoltage:
                ParseReadPhotoDiodeVoltageResponse(resp.Resp);
                break;
            case CommandId.GetPidForTec1:
            case CommandId.GetPidForTec:
                ParseGetPidResponse(resp, 0);
                break;
            case CommandId.GetPidForTec2:
                ParseGetPidResponse(resp, 1);
                break;
            case CommandId.GetPidForTec3:
                ParseGetPidResponse(resp, 2);
                break;
            case CommandId.GetPidForTec4:
                ParseGetPidResponse(resp, 3);
                break;
            case CommandId.GetPidForTec5:
                ParseGetPidResponse(resp, 4);
                break;
            case CommandId.GetTec1Temperature:
            case CommandId.GetTecTemperature:
                ParseGetTempResponse(resp.Resp, 0);
                break;
            case CommandId.GetTec2Temperature:
                ParseGetTempResponse(resp.Resp, 1);
                break;
            case CommandId.GetTec3Temperature:
                ParseGetTempResponse(resp.Resp, 2);
                break;
            case CommandId.GetTec4Temperature:
                ParseGetTempResponse(resp.Resp, 3);
                break;
            case CommandId.GetTec5Temperature:
                ParseGetTempResponse(resp.Resp, 4);
                break;
            case CommandId.ReadTec1Temperature:
            case CommandId.ReadTecTemperature:
                ParseReadTempResponse(resp.Resp, 0);
                break;
            case CommandId.ReadTec2Temperature:
                ParseReadTempResponse(resp.Resp, 1);
                break;
            case CommandId.ReadTec3Temperature:
                ParseReadTempResponse(resp.Resp, 2);
                break;
            case CommandId.ReadTec4Temperature:
                ParseReadTempResponse(resp.Resp, 3);
                break;
            case CommandId.ReadTec5Temperature:
                ParseReadTempResponse(resp.Resp, 4);
                break;
            case CommandId.GetTec1EnabledState:
            case CommandId.GetTecEnabledState:
                lock (tecs.SyncRoot)
                {
                    tecs[0].Enabled = resp.Resp.Contains("1");
                }
                break;
            case CommandId.GetTec2EnabledState:
                lock (tecs.SyncRoot)
                {
                    tecs[1].Enabled = resp.Resp.Contains("1");
                }
                break;
            case CommandId.GetTec3EnabledState:
                lock (tecs.SyncRoot)
                {
                    tecs[2].Enabled = resp.Resp.Contains("1");
                }
                break;
            case CommandId.GetTec4EnabledState:
                lock (tecs.SyncRoot)
                {
                    tecs[3].Enabled = resp.Resp.Contains("1");
                }
                break;
            case CommandId.GetTec5EnabledState:
                lock (tecs.SyncRoot)
                {
                    tecs[4].Enabled = resp.Resp.Contains("1");
                }
                break;
            case CommandId.ReadTec1Drive:
            case CommandId.ReadTecDrive:
                ParseReadDriveResponse(resp.Resp, 0);
                break;
            case CommandId.ReadTec2Drive:
                ParseReadDriveResponse(resp.Resp, 1);
                break;
            case CommandId.ReadTec3Drive:
                ParseReadDriveResponse(resp.Resp, 2);
                break;
            case CommandId.ReadTec4Drive:
                ParseReadDriveResponse(resp.Resp, 3);
                break;
            case CommandId.ReadTec5Drive:
                ParseReadDriveResponse(resp.Resp, 4);
                break;
            case CommandId.GetTec1MaxDrive:
            case CommandId.GetTecMaxDrive:
                ParseGetMaxDriveResponse(resp.Resp, 0);
                break;
            case CommandId.GetTec2MaxDrive:
                ParseGetMaxDriveResponse(resp.Resp, 1);
                break;
            case CommandId.GetTec3MaxDrive:
                ParseGetMaxDriveResponse(resp.Resp, 2);
                break;
            case CommandId.GetTec4MaxDrive:
                ParseGetMaxDriveResponse(resp.Resp, 3);
                break;
            case CommandId.GetTec5MaxDrive:
                ParseGetMaxDriveResponse(resp.Resp, 4);
                break;
            case CommandId.GetTecDeltaTemp:
                ParseGetDeltaTempResponse(resp.Resp);
                break;
            case CommandId.GetLaserPower:
                ParseGetLaserPowerResponse(resp.Resp);
                break;
            case CommandId.GetCalibrateLdCurr:
                LdCalibrated = resp.Resp.Equals("1");
                break;
            case CommandId.GetLaserPid:
                ParseGetLaserPidResponse(resp.Resp);
                break;
            case CommandId.GetMaxLaserCurrent:
                ParseGetMaxLaserCurrentResponse(resp.Resp);
                break;
            case CommandId.GetMaxLaserPower:
                ParseGetMaxLaserPowerResponse(resp.Resp);
                break;
            case CommandId.GetSerialNumber:
            case CommandId.GetSerialNumber2:
            case CommandId.GetSerialNumber3:
                ParseGetSerialNumberResponse(resp.Resp);
                break;
            case CommandId.GetLaserModel:
                ParseGetLaserModelResponse(resp.Resp);
                break;
            case CommandId.GetFirmwareVersion:
                FirmwareVersion = resp.Resp;
                break;
            case CommandId.GetFirmwareDate:
                FirmwareDate = resp.Resp;
                break;
            case CommandId.GetFirmwareBuildDate:
                FirmwareBuildDate = resp.Resp;
                break;
            case CommandId.ReadNeVolt:
                ParseReadNeVoltResponse(resp.Resp);
                break;
            case CommandId.GetLaserModPower:
                ParseFloatResponse(resp.Resp, out laserModPower, 0.2f);
                break;
            case CommandId.GetModulationCurrent:
                ParseFloatResponse(resp.Resp, out modCurrent, 0.2f);
                break;
            case CommandId.GetMaximumLowerThreashold:
                ParseFloatResponse(resp.Resp, out modMlth, 0.2f);
                break;
            case CommandId.GetLowerThreasold:
                ParseFloatResponse(resp.Resp, out modLth, 0.2f);
                break;

            case CommandId.GetAnalogLowImpedanceState:
                if (resp.Resp.Contains("1"))
                {
                    Analog50Ohm = true;
                    Analog1kOhm = false;
                }
                else
                {
                    Analog50Ohm = false;
                    Analog1kOhm = true;
                }
                break;
            case CommandId.GetMaxLaserRepetitionRate:
                ParseGetMaxLaserRepetitionRateResponse(resp.Resp);
                break;
            case CommandId.GetLaserRepetitionRate:
                ParseGetLaserRepetitionRateResponse(resp.Resp);
                break;
            case CommandId.GetNumberOfTicksLaserOn:
                ParseGetNumberOfTicksLaserOnResponse(resp.Resp);
                break;
            case CommandId.GetNumberOfTicksLaserOff:
                ParseGetNumberOfTicksLaserOffResponse(resp.Resp);
                break;
            case CommandId.GetLowLaserCurrent:
                ParseGetLowLaserCurrentResponse(resp.Resp);
                break;
            case CommandId.GetHighLaserCurrent:
                ParseGetHighLaserCurrentResponse(resp.Resp);
                break;
            case CommandId.GetAutostartMode:
                ParseGetOperationModeResonse(resp.Resp);
                break;
            case CommandId.GetLaserWaveLength:
                ParseGetLaserWaveLenthResponse(resp.Resp);
                break;
            case CommandId.GetExternalTriggerPwm:
                ParseGetExternalTriggerPwmResponse(resp.Resp);
                break;
            case CommandId.GetExternalTriggerCurr:
                ParseGetExternalTriggerCurrentResponse(resp.Resp);
                break;
            case CommandId.GetSwModulation:
                ParseGetSoftwareModResponse(resp.Resp);
                break;
            case CommandId.GetSwModulationPeriod:
                ParseGetSoftwareModPeriodResponse(resp.Resp);
                break;
            case CommandId.GetSwModulationOn:
                ParseGetSoftwareModOnResponse(resp.Resp);
                break;
            case CommandId.GetSwModulationOnDelay:
                ParseGetSoftwareModOnDelayResponse(resp.Resp);
                break;
            }
            #endif
            if (this.LaserUpdatedEvent != null)
            {
                this.LaserUpdatedEvent(null, new LaserUpdatedEvent(resp));
            }
        }

        /// <summary>
        /// Returns the Ilog value of the device as a float number.
        /// The unit of this value varies per type of device (Wavelength / Power / Amperage)
        /// The methods also shows in the logging window.
        /// </summary>
        /// <returns> The power of the device as a float number.</returns>
        public virtual float GetILogData()
        {
            return LaserPower;
        }

        /// <summary>
        /// Returns the unit of the value returned by GetILogData.
        /// </summary>
        /// <returns> The unit of GetILogData.</returns>
        public virtual string GetILogUnit()
        {
            return "Power(W)";
        }


        public virtual List<string> GetParameterLogParameters()
        {
            var paras = new List<string>(new[] {"LaserCurrent", "LaserPower", "LaserDiodeVoltage", "RmsPercent", "PhotoDiodeVoltage"});
            if (Head == LaserHead.Head_MLD || Head == LaserHead.Head_MLD_No_PD)
            {
                paras.Remove("LaserDiodeVoltage");
                paras.Remove("RmsPercent");
            }

            int idx = 1;
            foreach (Tec tec in GetTecs())
            {
                paras.Add("Tec" + idx + "Temp");
                paras.Add("Tec" + idx + "Drive");
                idx++;
            }
            return paras;
        }

        public List<object> GetCopyOfProps(List<string> l)
        {
            var values = new List<object>();
            foreach(string name in l)
            {
                try
                {
                    Object o = null;

                    int tecNum = 0;
                    if (name.Length >= 6 && name.Substring(0, 6) == "Driver")
                    {
                        o = LaserType.GetEnumDescription(this.Driver);
                    }
                    else if (name.Length >= 4 && name.Substring(0, 4) == "Head")
                    {
                        o = LaserType.GetEnumDescription(this.Head);
                    }
                    else if (name.Length >= 3 && name.Substring(0, 3) == "Tec" 
                            && int.TryParse(name.Substring(3, 1), out tecNum))
                    {
                        int tecIdx = tecNum-1;
                        if (tecIdx >= tecs.Length)
                        {
                            o = null;
                        }
                        else
                        {
                            switch (name.Substring(4, name.Length-4))
                            {
                            case "Enabled":
                                o = tecs[tecIdx].Enabled;
                                break;
                            case "Running":
                                o = tecs[tecIdx].Running;
                                break;
                            case "SetTemp":
                                o = tecs[tecIdx].SetPoint;
                                break;
                            case "Temp":
                                o = tecs[tecIdx].Temp;
                                break;
                            case "Fault":
                                o = tecs[tecIdx].Fault;
                                break;
                            case "Drive":
                                o = tecs[tecIdx].Drive;
                                break;
                            default:
                                o = null;
                                break;
                            }
                        }
                    }
                    else {
                        int lidx;
                        if (_mlLasers != null && int.TryParse(name.Substring(0, 1), out lidx))
                        {
                           o = typeof(LaserCommon).GetProperty(name.Substring(1)).GetValue(_mlLasers[lidx], null);
                        }
                        else
                        {
                            o = typeof(LaserCommon).GetProperty(name).GetValue(this, null);
                        }
                    }

                    values.Add(o);
                }catch{
                    CustomPrint.OutputLogging("Could not read property " + name);
                    values.Add(null);
                }
            }
            return values;
        }

        #endregion

        #region Misc


        public void GetValuesFromLaser()
        {
            
            if (GetValues)
            {
                GetValues = false;

                if(!LaserMultiline && !SendCommand(CommandId.AreYouThere, "")) {return;}
                
                if (!SendCommand(CommandId.ReadAllSetPoints, "")) {return;}
                
                
                if(!LaserMultiline){
                    if (!SendCommand(CommandId.GetCmdName, "")) {return;}
                    if (!SendCommand(CommandId.GetSerialNumber, "")) {return;}
                    if (!SendCommand(CommandId.GetFirmwareVersion, "")) {return;}
                    if (!SendCommand(CommandId.GetFirmwareDate, "")) {return;}
                    if (!SendCommand(CommandId.GetFirmwareBuildDate, "")) {return;}
                }
                                
                if (!SendCommand(CommandId.GetOperatingHours, "")) {return;}
                if (Head != LaserHead.Head_Multiline)
                {
                    if (!SendCommand(CommandId.GetMaxLaserCurrent, "")) {return;}
                    if (!SendCommand(CommandId.GetLaserPid, "")) {return;}
                    if (!SendCommand(CommandId.GetMaxLaserPower, "")) {return;}
                }
                timeOfNextGoh = DateTime.Now.AddSeconds(20);
            }
            if (!SendCommand(CommandId.ReadAll, "")) {return;}

            if (_mlLasers != null)
            {
                foreach (LaserCommon ml in _mlLasers.Values)
                {
                    if (!ml.SendCommand(CommandId.ReadAll, "")) {return;}
                    if (!ml.GetLaserActive()) {return;}
                }
            }

            if (DateTime.Now >= timeOfNextGoh)
            {
                timeOfNextGoh = DateTime.Now.AddSeconds(20);
                SendCommand(CommandId.GetOperatingHours, "");
            }
        }

        public void GetSetPoints()
        {
            GetValues = true;
        }

        public string GetPortName()
        {
            if (serialHandler != null)
            {
                return serialHandler.PortName;
            }
            else
            {
                return null;
            }
        }

        public bool LoadCommand(string commandFilePath, out string message)
        {
            List<String> commands = new List<string>();

            using (StreamReader sr = new StreamReader(commandFilePath))
            {
                int lineNum = 0;
                bool scanOk = true;

                while (!sr.EndOfStream)
                {
                    lineNum++;
                    string line = sr.ReadLine();
                    string trimmedLine = line.Trim();
                    if (trimmedLine.Length == 0 || trimmedLine[0] == '%')
                    { // Empty line or comment
                        continue;
                    }

                    string key, args;
                    int argIdx = trimmedLine.IndexOf(' ');
                    if (argIdx >= 0)
                    {
                        key = trimmedLine.Substring(0, argIdx);
                        args = trimmedLine.Substring(argIdx + 1);
                    }
                    else
                    {
                        key = trimmedLine;
                        args = "";
                    }
                    #if (!COMMANDS_GENERIC)
                    if (Head == LaserHead.Head_Multiline)
                    {   // For Multiline we just send the command. Without checking.
                        commands.Add(trimmedLine);
                        continue;
                    }
                    CommandId commandId = FindKey(key);                    
                    if (commandId == CommandId.UnknownCommand)
                    {
                        message = string.Format("Unknown command.\n\nIn file: {0}\nAt line {1:D}\n\n{2}", Path.GetFileName(commandFilePath), lineNum, line);
                        return false;
                    }
                    #endif
                    commands.Add(trimmedLine);
                }

                if (scanOk)
                {
                    foreach (string cmd in commands)
                    {
                        #if (!COMMANDS_GENERIC)
                        if (Head == LaserHead.Head_Multiline)
                        {
                            if (!SendRawCommand(null, cmd)) {
                                message = string.Empty;
                                return false;                                 
                            }
                        }else if (!SendCommand(cmd))
                        {
                            message = string.Empty;
                            return false;
                        }
                        #endif
                    }

                    cmdName = Path.GetFileNameWithoutExtension(commandFilePath);
                    SendCommand(CommandId.SetCmdName, cmdName);
                    GetValues = true;
                }
            }

            message = string.Empty;
            return true;
        }

        public CommandId FindKey(string str)
        {
            CommandId key = CommandId.UnknownCommand;
            foreach (KeyValuePair<CommandId, CommandInfo> kvp in cmdDict)
            {
                if (kvp.Value.Name.Equals(str))
                {
                    key = kvp.Key;
                    break;
                }
            }
            return key;
        }

        public string AsString(CommandId commandId, string args)
        {
            CommandInfo commandInfo;
            string str;

            if (cmdDict.TryGetValue(commandId, out commandInfo))
            {
                str = commandInfo.Name;
                if (args.Length > 0)
                {
                    str = str + " " + args;
                }

            }
            else
            {
                str = "";
            }
            return str;
        }

        protected virtual void BuildDictionary()
        {
            cmdDict.Add(CommandId.AreYouThere,                  new CommandInfo("?",		        "Are you there. Returns OK",                     false, false));
            cmdDict.Add(CommandId.LaserDisable,                 new CommandInfo("ld",		        "Laser OFF.",                                    false, true));
            cmdDict.Add(CommandId.LaserDisable2,                new CommandInfo("l0",		        "Laser OFF.",                                    false, false));
            cmdDict.Add(CommandId.LaserDisable3,                new CommandInfo("@cob0",            "Laser OFF.",                                    false, false));
            cmdDict.Add(CommandId.LaserEnable,                  new CommandInfo("le",		        "Laser enable.",                                 false, true));
            cmdDict.Add(CommandId.LaserDiodeEnable,             new CommandInfo("lde",		        "Laser ON",                                      false, true));
            cmdDict.Add(CommandId.LaserDiodeEnable2,            new CommandInfo("l1",		        "Laser ON",                                      false, false));
            cmdDict.Add(CommandId.DisableAutostart,             new CommandInfo("da",		        "Disable autostart.",                            true, true,  true));
            cmdDict.Add(CommandId.EnableAutostart,              new CommandInfo("ea",		        "Enable autostart.",                             true, true,  true));
            cmdDict.Add(CommandId.ForcedAutostart,              new CommandInfo("@cob1",            "Force laser into autostart mode.",              false, false)); 
            cmdDict.Add(CommandId.SetAutostartState,            new CommandInfo("@cobas",           "Enable/disable autostart.",                     true, true));
            cmdDict.Add(CommandId.GetAutostartState2,           new CommandInfo("@cobas?",          "Get autostart enable state.",                   false, false));
            cmdDict.Add(CommandId.GetAutostartState,            new CommandInfo("gas?",	            "Get autostart enable state.",                   false, true));          
            cmdDict.Add(CommandId.GetKeySwitchState,            new CommandInfo("gkss?",            "Get key switch state.",                         true, true));
            cmdDict.Add(CommandId.GetKeySwitchState2,           new CommandInfo("@cobasks?",        "Get key switch state.",                         false, false));
            cmdDict.Add(CommandId.DisableKeySwitch,             new CommandInfo("dks",		        "Disable key switch.",                           true, true,  true));
            cmdDict.Add(CommandId.EnableKeySwitch,              new CommandInfo("eks",		        "Enable key switch.",                            true, true,  true));
            cmdDict.Add(CommandId.SetKeySwitchEnableState,      new CommandInfo("@cobasky",         "Enable/disable key switch.",                    true, true,  true));
            cmdDict.Add(CommandId.GetKeySwitchEnableState,      new CommandInfo("gkses?",           "Get key switch enable state.",                  true, true));
            cmdDict.Add(CommandId.GetKeySwitchEnableState2,     new CommandInfo("@cobasky?",        "Get key switch enable state.",                  true, true));
            cmdDict.Add(CommandId.SetAutostartMode,             new CommandInfo("sam",              "Set autostart mode.",                           true, true));
            cmdDict.Add(CommandId.GetAutostartMode,             new CommandInfo("gam?",             "Get autostart mode.",                           true, true));
            cmdDict.Add(CommandId.SetAutostartPower,            new CommandInfo("sap",              "Set autostart power.",                          true, true));
            cmdDict.Add(CommandId.GetAutostartPower,            new CommandInfo("gap?",             "Get autostart power.",                          true, true));
            cmdDict.Add(CommandId.GetOperatingMode,             new CommandInfo("gom?",             "Get operating mode.",                           false, false));
            cmdDict.Add(CommandId.GetAutostartProgramState,     new CommandInfo("@cobast?",         "Get autostart program state.",                  false, true));
            cmdDict.Add(CommandId.ClearFault,                   new CommandInfo("cf",		        "Clear fault.",                                  false, false, true));
            cmdDict.Add(CommandId.EnterCcMode,                  new CommandInfo("ecc",              "Enter constant current mode.",                  true, true,  true));
            cmdDict.Add(CommandId.EnterCcMode2,                 new CommandInfo("ci",		        "Enter constant current mode.",                  false, false, true));
            cmdDict.Add(CommandId.GetOperatingFault,            new CommandInfo("gof?",             "Get operating fault.",                          false, true));
            cmdDict.Add(CommandId.GetErrorStatus,               new CommandInfo("f?",		        "Get error status.",                             false, false));
            cmdDict.Add(CommandId.GetOperatingHours,            new CommandInfo("goh?",             "Get operating hours.",                          true, true));
            cmdDict.Add(CommandId.GetOperatingHours2,           new CommandInfo("hrs?",             "Get operating hours.",                          false, false));
            cmdDict.Add(CommandId.GetOperatingSeconds,          new CommandInfo("gos?",             "Get operating seconds.",                        true, true));
            cmdDict.Add(CommandId.ClearOperatingHours,          new CommandInfo("coh",              "Clear operating hours.",                        true, true));
            cmdDict.Add(CommandId.SetLaserCurrent,              new CommandInfo("slc",              "Set laser current (A).",                        false, false, true));
            cmdDict.Add(CommandId.GetLaserCurrent,              new CommandInfo("glc?",             "Get laser current.",                            false, false));
            cmdDict.Add(CommandId.ReadLaserCurrent,             new CommandInfo("rlc?",             "Read laser current.",                           true, true));
            cmdDict.Add(CommandId.ReadLaserCurrent2,            new CommandInfo("i?",		        "Read laser current.",                           false, false));
            cmdDict.Add(CommandId.ReadInterlockState,           new CommandInfo("rils?",            "Read interlock state.",                         false, true));
            cmdDict.Add(CommandId.ReadInterlockStateInv,        new CommandInfo("ilk?",             "Read interlock state (inverted).",              false, false));
            cmdDict.Add(CommandId.GetLaserEnableState,          new CommandInfo("gles?",            "Get laser ON/OFF state.",                       true, true));
            cmdDict.Add(CommandId.GetLaserEnableState2,         new CommandInfo("l?",		        "Get laser ON/OFF state.",                       false, false));
            cmdDict.Add(CommandId.GetLedStatus,                 new CommandInfo("gls?",             "Get LED status as 4 integers.",                 true, true));
            cmdDict.Add(CommandId.GetLedStatus2,                new CommandInfo("leds?",            "Get LED status as integer.",                    false, false));
            cmdDict.Add(CommandId.SetMaxLaserCurrent,           new CommandInfo("smlc",             "Set max laser current.",                        true, true,  true));
            cmdDict.Add(CommandId.GetMaxLaserCurrent,           new CommandInfo("gmlc?",            "Get max laser current.",                        true, true));
            cmdDict.Add(CommandId.SetMaxLaserPower,             new CommandInfo("smlp",             "Set max laser power.",                          true, true,  true));
            cmdDict.Add(CommandId.GetMaxLaserPower,             new CommandInfo("gmlp?",            "Get max laser power.",                          true, true));
            cmdDict.Add(CommandId.SetLaserPower,                new CommandInfo("slp",              "Set laser power (mW).",                         true, true,  true));
            cmdDict.Add(CommandId.GetLaserPower,                new CommandInfo("glp?",             "Get laser power (mW).",                         true, true));
            cmdDict.Add(CommandId.ReadLaserPower,               new CommandInfo("rlp?",             "Read laser power (mW).",                        true, true));
            cmdDict.Add(CommandId.SetLaserPowerW,               new CommandInfo("p",                "Set laser power (W).",                          false, false));
            cmdDict.Add(CommandId.GetLaserPowerW,               new CommandInfo("p?",               "Get laser power (W).",                          false, false));
            cmdDict.Add(CommandId.ReadLaserPowerW,              new CommandInfo("pa?",              "Read laser power (W).",                         false, false));
            cmdDict.Add(CommandId.SetLaserPowerW2,              new CommandInfo("@cobasp",          "Set laser power (W).",                          false, false));
            cmdDict.Add(CommandId.GetLaserPowerW2,              new CommandInfo("ps?",              "Get laser power (W).",                          false, false));
            cmdDict.Add(CommandId.ReadPhotoDiodeVoltage,        new CommandInfo("rpdv?",            "Read photo diode voltage.",                     true, true));          
            cmdDict.Add(CommandId.GetFirmwareVersion,           new CommandInfo("gfv?",             "Get firmware version.",                         true, true));
            cmdDict.Add(CommandId.GetFirmwareDate,              new CommandInfo("gfd?",             "Get firmware date.",                            true, true));
            cmdDict.Add(CommandId.GetFirmwareBuildDate,         new CommandInfo("gfbd?",            "Get firmware build date.",                      true, true));
            cmdDict.Add(CommandId.GetFirmwareVersion2,          new CommandInfo("ver?",             "Get firmware version.",                         false, true));
            cmdDict.Add(CommandId.SetCalPointWattVolt,          new CommandInfo("scpwv",            "Set calibration point W/V for light loop.",     true, true));
            cmdDict.Add(CommandId.GetCalPointWattVolt,          new CommandInfo("gcpwv?",           "Get calibration point W/V for light loop.",     true, true));
            cmdDict.Add(CommandId.CalibrateWattsPerVolt,        new CommandInfo("cwpv",             "Calibrate Watts per Volt.",                     true, true));
            cmdDict.Add(CommandId.SetCalPointAmpsVolt,          new CommandInfo("scpav",            "Set calibration point A/V.",                    true, true));
            cmdDict.Add(CommandId.GetCalPointAmpsVolt,          new CommandInfo("gcpav?",           "Get calibration point A/V.",                    true, true));
            cmdDict.Add(CommandId.CalibrateAmpsPerVolt,         new CommandInfo("capv",             "Calibrate Amps per Volt.",                      true, true));
            cmdDict.Add(CommandId.SetTecTimeout,                new CommandInfo("stto",             "Set TEC regulation timeout.",                   true, true));
            cmdDict.Add(CommandId.GetTecTimeout,                new CommandInfo("gtto?",            "Get TEC regulation timeout.",                   true, true));
            cmdDict.Add(CommandId.GetTecDeltaTemp,              new CommandInfo("gtdt?",            "Get TEC delta temperature.",                    true, true));
            cmdDict.Add(CommandId.SetTecDeltaTemp,              new CommandInfo("stdt",             "Set TEC delta temperature.",                    true, true));
            cmdDict.Add(CommandId.ReadAll,                      new CommandInfo("ra?",              "Read all.",                                     true, true));
            cmdDict.Add(CommandId.ReadAllSetPoints,             new CommandInfo("rasp?",            "Read all set points.",                          true, true));
            cmdDict.Add(CommandId.SetIpLogCurrent,              new CommandInfo("siplc",            "Set I-P Logging Current.",                      true, true));
            cmdDict.Add(CommandId.Abort,                        new CommandInfo("abort",            "Abort autostart sequence.",                     false, false));
            cmdDict.Add(CommandId.Restart,                      new CommandInfo("restart",          "Restart autostart sequence.",                   false, false));
            cmdDict.Add(CommandId.SetLaserPid,                  new CommandInfo("slpid",            "Set Laser PID Constants",                       true, true));
            cmdDict.Add(CommandId.GetLaserPid,                  new CommandInfo("glpid?",           "Get Laser PID Constants",                       true, true));
            cmdDict.Add(CommandId.SysRes,                       new CommandInfo("SysRes",           "Reset Target",                                  true, true));
            cmdDict.Add(CommandId.EnableDebugMessages,          new CommandInfo("edm",              "Enable/disable debug messages",                 true, true));
            cmdDict.Add(CommandId.CalibrateLdCurr,              new CommandInfo("cldct",            "Calibrate Laser Diode Current.",                true, true));
            cmdDict.Add(CommandId.EnableCalibrateLdCurr,        new CommandInfo("ecldct",           "Enable Calibrate Laser Diode Current.",         true, true));
            cmdDict.Add(CommandId.GetCalibrateLdCurr,           new CommandInfo("gcldct?",          "Get Calibrate Laser Diode Current State.",      true, true));
            cmdDict.Add(CommandId.SetCmdName,                   new CommandInfo("scn",              "Set Command Name.",                             true, true,  true));
            cmdDict.Add(CommandId.GetCmdName,                   new CommandInfo("gcn?",             "Get Command Name.",                             true, true));
            cmdDict.Add(CommandId.SpecialCommand,               new CommandInfo(":",                "Special Command.",                              true, true));
            cmdDict.Add(CommandId.GetSerialNumber3,             new CommandInfo("glsn?",            "Get serial number",                             true, true));
            cmdDict.Add(CommandId.GetSerialNumber,              new CommandInfo("gsn?",             "Get serial number",                             false, false));
            cmdDict.Add(CommandId.GetSerialNumber2,             new CommandInfo("sn?",              "Get serial number",                             false, true));
            cmdDict.Add(CommandId.SetSerialNumber,              new CommandInfo("slsn",             "Set serial number",                             true,  true,     false, CommandId.GetSerialNumber));
        }

        protected void UpdateCommandList(string index)
        {
            if (!String.IsNullOrEmpty(index)) {
                foreach (KeyValuePair<CommandId,CommandInfo> kvp in cmdDict)
                {
                    kvp.Value.Name = index + kvp.Value.Name;
                }
            }
            this.LaserId = int.Parse(index);
        }

        public bool NeedsAuth(CommandId commandId)
        {
            CommandInfo commandInfo;
            if (cmdDict.TryGetValue(commandId, out commandInfo))
            {
                return commandInfo.NeedsAuth;

            }
            return false;
        }

        public bool NeedsAuth(string cmd)
        {
            string key, args;
            ParseToKeyAndArgs(cmd, out key, out args);
            CommandId commandId = FindKey(key);
            return NeedsAuth(commandId);
        }

        public bool NeedsUpdateSetPoints(CommandId commandId)
        {
            CommandInfo commandInfo;
            if (cmdDict.TryGetValue(commandId, out commandInfo))
            {
                return commandInfo.ReadAllSetpoints;
            }
            return false;
        }

        #region overridden

        public void ActionsOnCommandSent(string cmd)
        {
            string key, args;
            ParseToKeyAndArgs(cmd, out key, out args);
            CommandId cm = FindKey(key);
            #if (!COMMANDS_GENERIC)
            if (NeedsUpdateSetPoints(cm))
            {
                this.GetSetPoints();
            }

            if (cmdDict.ContainsKey(cm) && cmdDict[cm].Reply != CommandId.NONE && cmdDict.ContainsKey(cmdDict[cm].Reply))
            {
                this.SendCommand(cmdDict[cmdDict[cm].Reply].Name);
            }  
            #endif
        }
        #endregion


        public System.Collections.Generic.ICollection<CommandInfo> GetCommandList()
        {
            return cmdDict.Values;
        }

        public static string ConnectLaserGetDriverVersion(string portName, int baudRate)
        {
            SerialHandler sh = new SerialHandler();
            if (sh.OpenSerialPort(portName, baudRate))
            {
                string resp = sh.SendCommandAndWaitForResponse("gfv?", 100);
                sh.CloseSerialPort();
                if (resp.StartsWith("Syntax error:"))
                {
                    return "";
                }

                return resp.TrimEnd(new char[] { '\r', '\n' });
            }

            return string.Empty;
        }


        public string SendSynchronousCommand(string command, SerialHandler sh = null)
        {
            string resp = string.Empty;
            if (sh == null)
            {
                resp = serialHandler.SendCommandAndWaitForResponse(command, 1000);
            }else{
                resp = sh.SendCommandAndWaitForResponse(command, 1000);
            }

            if (resp.StartsWith("Syntax error:"))
            {
                return "";
            }
            return resp.TrimEnd(new char[] { '\r', '\n' });
        }

        public bool HasCommand(CommandId key)
        {
            return cmdDict.ContainsKey(key);
        }
        #endregion

        #region Event handlers

        private void OnResponseReceived(object sender, SerialEvent e)
        {
            ProcessResponse(e.Response);
        }

        public void LaserLoggedInOut(bool ena)
        {
            if (this.LaserLogInOutEvent != null)
            {
                this.LaserLogInOutEvent(null, new LaserLogInOutEvent(ena));
            }
        }

        public void StopPeriodicRefresh(){
            this.timerComm.Enabled = false;
            if (this.serialHandler.QueueSize  != 0){
                System.Threading.Thread.Sleep(100);
            }
        }

        public void StartPeriodicRefresh(){
            if (this.serialHandler.QueueSize != 0){
                System.Threading.Thread.Sleep(100*LaserId);
            }
            this.timerComm.Enabled = true;
        }

        void ChangePeriodRefresh(int timer)
        {
            PollInterval = timer;
            timerComm.Interval = PollInterval;
        }

        public void SetFastRefresRate(bool fast)
        {
            PollFast = fast;
            if (fast)
            {
                ChangePeriodRefresh(100);
            }
            else {
                ChangePeriodRefresh(2000);
            }
        }

        protected virtual void timerComm_Tick(object sender, EventArgs e)
        {
            if (timerComm.Enabled == false)
            {
                return;
            }

            this.GetValuesFromLaser();
        }

        #endregion


    }

}
