/*
 * Holds the state of one Tec: setpoint, measured temperature, drive, PID gains, fault and flags.
 * Locked compares the measurement's distance from the setpoint, rounded to hundredths, with Delta.
 * Several virtual properties expose the same backing values under other names, State for Running,
 * TemperatureSetpointAsFloat for SetPoint and TemperatureReading for Temp, so a subclass can
 * override those.
 */
using System;
using System.Windows.Forms;

namespace belvoRix.Logic
{
    public class Tec
    {
        public int Number { get; set; }

        bool _enabled;
        public virtual bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        bool _running;
        public bool Running
        {
            get { return _running; }
            set { _running = value; }
        }

        /// <summary>Running under the name the Lysa TECs use.</summary>
        public virtual bool State
        {
            get { return Running; }
            set { Running = value; }
        }

        /// <summary>
        /// Defaults before any setter runs: setpoint 25.00, Delta 0.02, Kp 20.0, Ki 0.007 and Kd 0.
        /// </summary>
        float _setpoint = 25.00f;
        public float SetPoint {
            get { return _setpoint; }
            set { _setpoint = value; }
        }

        /// <summary>The setpoint under the name the calibration windows use.</summary>
        public virtual float TemperatureSetpointAsFloat
        {
            get { return SetPoint; }
            set { SetPoint = value; }
        }

        /// <summary>The measured temperature under the name the calibration windows use.</summary>
        public virtual float TemperatureReading
        {
            get { return Temp; }
            set { Temp = value; }
        }

        float _temp;
        public float Temp
        {
            get { return _temp; }
            set { _temp = value; }
        }

        float _drive;
        public virtual float Drive
        {
            get { return _drive; }
            set { _drive = value; }
        }
        float _maxdrive;
        public virtual float MaxDrive
        {
            get { return _maxdrive; }
            set { _maxdrive = value; }
        }
        float _delta = 0.02f;
        public virtual float Delta
        {
            get { return _delta; }
            set { _delta = value; }
        }
        /// <summary>
        /// float.ToString uses the current culture, so the decimal separator may be a comma.
        /// </summary>
        public string StrDelta
        {
            get
            {
                return Delta.ToString();
            }
        }
        /// <summary>
        /// Example: Temp 25.237 and SetPoint 25.00 give 0.237, times 100 is 23.7, rounded to 24, so
        /// Diff is 0.24; Math.Round rounds halves to even.
        /// </summary>
        public float Diff
        {
            get
            {
                return (float)(Math.Round(Math.Abs(_temp - _setpoint) * 100)/100);
            }

        }
        public string StrDiff
        {
            get
            {
                return Diff.ToString();
            }
        }
        /// <summary>
        /// The bound is inclusive: with Delta 0.02, Diff 0.02 counts as locked and 0.03 does not;
        /// Delta itself is not rounded.
        /// </summary>
        public bool Locked
        {
            get
            {
                return (Diff <= Delta);
            }
        }
        float _Kp = 20.0f;
        public float Kp
        {
            get { return _Kp; }
            set { _Kp = value; }
        }
        float _Ki = 0.007f;
        public float Ki
        {
            get { return _Ki; }
            set { _Ki = value; }
        }
        float _Kd;
        public float Kd
        {
            get { return _Kd; }
            set { _Kd = value; }
        }
        /// <summary>
        /// Writes the three backing fields at once, with the same effect as the three setters.
        /// </summary>
        public void PidData(float Kp, float Ki, float Kd)
        {
            this._Kp = Kp;
            this._Ki = Ki;
            this._Kd = Kd;
        }
        /// <summary>
        /// HasFault reports the IsFault of whatever Fault currently holds.
        /// </summary>
        public Fault Fault { get; set; } = Fault.None ();

        public bool HasFault()
        {
            return Fault.IsFault;
        }
        bool _isLD;
        public bool IsLD
        {
            get { return _isLD; }
            set { _isLD = value; }
        }
        bool _isLDMod;
        public bool IsLDMod
        {
            get { return _isLDMod; }
            set { _isLDMod = value; }
        }
        string _tecToolTipDescription = "";
        public string toolTipDescription
        {
            get { return _tecToolTipDescription; }
            set { _tecToolTipDescription = value; }
        }

    }



}
