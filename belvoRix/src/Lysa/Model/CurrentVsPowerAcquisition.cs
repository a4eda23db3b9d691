/*
 * Steps a laser's constant-current setpoint and records pairs of (commanded current, power
 * reading) for a current-versus-power sweep. Start saves the laser's state, its runmode and its
 * current setpoint. It then switches to the ConstantCurrent runmode, turns the laser on and sets
 * the first setpoint. After that, each CollectData call counts elapsed poll time and appends a
 * sample once enough has built up. Stop hands back the saved settings through ResetState. Samples
 * are held in a list that is null before Start and after Clear, and are read back through
 * GetCurrent, GetData, HasData and WriteCSV.
 */
using System.Globalization;
using belvoRix.Infrastructure;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Properties;
using System.Collections.Generic;
using System.IO;

using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

namespace belvoRix.Lysa.Model
{
#pragma warning disable IDE1006 // Naming Styles
    class CurrentVsPowerAcquisition
    {
        private List<ILogData> _data;
        private Laser _laser;
        private ConstantCurrentRunmode _constantCurrentRunmode;
        /// <summary>
        /// Sum of PollInterval/1000 over CollectData calls since the last logged sample; it is
        /// reset to 0 each time a sample is logged.
        /// </summary>
        private float _delay;
        private float _logInterval;
        private int _samples;
        private float _samplesInterval;
        /// <summary>
        /// Number of CollectData calls still to skip after Start before timing begins.
        /// </summary>
        private int _startdelay;
        private bool _started;
        private float _curr;
        /// <summary>
        /// Highest power reading seen since Start.
        /// </summary>
        private float _maxp;
        private float _startCurrent;
        private float _endCurrent;
        /// <summary>
        /// These three are captured in Start so that ResetState can put the laser back as it was.
        /// </summary>
        private StateStereotype _savedLaserStateStereotype;
        private string _savedLaserRunmodeName;
        private Infrastructure.Current _savedLaserCurrent;

        public CurrentVsPowerAcquisition(Laser laser)
        {
            _laser = laser;
            // The runmode is looked up once here; SetNextCurrent writes its setpoint, and Start
            // and ResetState save and restore that setpoint.
            _constantCurrentRunmode = (ConstantCurrentRunmode)_laser.Runmode("ConstantCurrent");
            _data = null;
            _started = false;
        }

        public float LogInterval
        {
            set
            {
                _logInterval = value;
            }
        }

        public float SamplesInterval
        {
            set
            {
                _samplesInterval = value;
            }
            get
            {
                return _samplesInterval;
            }
        }

        public float StartCurrent
        {
            set
            {
                _startCurrent = value;
            }
        }

        public float EndCurrent
        {
            set
            {
                _endCurrent = value;
            }
        }

        public bool Started
        {
            get
            {
                return _started;
            }
        }

        public int Samples
        {
            get
            {
                return _samples;
            }
        }

        /// <summary>
        /// Samples are indexed in acquisition order; this throws if _data is null (before Start or
        /// after Clear) or if idx is out of range.
        /// </summary>
        public float GetCurrent(int idx)
        {
            return _data[idx].Current;
        }
        
        public float GetData(int idx)
        {
            return _data[idx].Data;
        }

        public void Start()
        {
            // A second Start while running does nothing, so the state saved by the first Start is
            // kept.
            if (_started)
            {
                return;
            }

            // Saved before anything on the laser is changed, so Stop can restore the original
            // setup.
            _savedLaserStateStereotype = _laser.StateStereotype;
            _savedLaserRunmodeName = _laser.CurrentRunmode().Name;
            _savedLaserCurrent = _constantCurrentRunmode.CurrentSetpoint;

            _samples = 0;
            _delay = 0;
            _maxp = 0;
            // A fresh list means a new Start discards the samples of any earlier run.
            _data = new List<ILogData>();
            _laser.Runmode("ConstantCurrent").Select();
            _laser.SetLaserOn();
            SetNextCurrent();
            // The first five CollectData calls after Start return false without sampling.
            _startdelay = 5;
            _started = true;
        }

        void ResetState()
        {
            _constantCurrentRunmode.CurrentSetpoint = _savedLaserCurrent;
            _laser.Runmode(_savedLaserRunmodeName).Select();
            // Only a saved aborted or standby state is re-applied; any other saved state leaves
            // the laser on in the restored runmode.
            if (_savedLaserStateStereotype == StateStereotype.aborted)
            {
                _laser.Abort();
            }
            else if (_savedLaserStateStereotype == StateStereotype.standby)
            {
                _laser.TurnOff();
            }
        }

        public void Stop()
        {
            if (!_started)
            {
                return;
            }
            ResetState();
            _started = false;
        }

        public void Clear()
        {
            _data = null;
        }

        /// <summary>
        /// Writes one "current;reading" line per sample with no header, using the current culture's
        /// number format; _data must not be null.
        /// </summary>
        public void WriteCSV(StreamWriter str)
        {
            foreach (ILogData d in _data)
            {
                str.WriteLine(d.Current.ToString() + ";" + d.Data.ToString());
            }
        }

        /// <summary>
        /// True only after Start has logged at least one sample, and until Clear is called.
        /// </summary>
        public bool HasData()
        {
            if ((_data != null) && (_data.Count > 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Moves linearly from StartCurrent to EndCurrent by the fraction _samples /
        /// (SamplesInterval - 1). Example: start 10, end 50, SamplesInterval 5 and _samples 2 give
        /// c = 0.5 and d = 30. With start 50 and end 10, the second branch also gives 30.
        /// </summary>
        public void SetNextCurrent()
        {
            float a = _startCurrent;
            float b = _endCurrent;
            float c = (float)_samples / (float)(_samplesInterval - 1.0f);
            float d;

            if (a < b)
            {
                d = a + (b - a) * c;
            }
            else
            {
                d = a - (a - b) * c;
            }

            // _curr is kept so that each logged sample records the setpoint that was requested,
            // not a measured current.
            _curr = d;
            _constantCurrentRunmode.CurrentSetpoint = new Infrastructure.Current(d, _laser.CurrentUnit);
        }

        public bool CollectData()
        {
            // Nothing is logged when not started, or when the data was cleared while running.
            if (!_started || _data == null)
            {
                return false;
            }

            if (_startdelay > 0)
            {
                _startdelay--;
                return false;
            }

            // Example: with PollInterval 200 and LogInterval 1, five calls are needed before a
            // sample is taken.
            _delay += _laser.PollInterval / 1000.0f;
            if (_delay < _logInterval)
            {
                return false;
            }

            _delay = 0;

            ILogData it = new ILogData();
            it.Current = Convert.ToSingle(_curr, new CultureInfo("en-US"));
            it.Data = _laser.GetDeviceProperty(
                CommandPath.laser1__power__reading, "", "").ToFloat();

            if (it.Data > _maxp)
            {
                _maxp = it.Data;
            }

            _data.Add(it);
            // _samples counts the logged samples and is the numerator of the fraction in
            // SetNextCurrent.
            _samples++;
            return true;
        }

        private class ILogData
        {
            private float _setpoint;
            private float _current;
            private float _data;
            public ILogData()
            {
            }

            public float SetPoint
            {
                set
                {
                    _setpoint = value;
                }
                get
                {
                    return _setpoint;
                }
            }

            public float Current
            {
                set
                {
                    _current = value;
                }
                get
                {
                    return _current;
                }
            }

            public float Data
            {
                set
                {
                    _data = value;
                }
                get
                {
                    return _data;
                }
            }
        }

    }

    public static class AutostartStereotypeEnumExtension
    {
        public static string Description(this StateStereotype val)
        {
            // Reads the DescriptionAttribute on the enum member's field, and returns an empty
            // string when the member has none.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])val.GetType().GetField(val.ToString()).GetCustomAttributes( typeof(DescriptionAttribute),  false);
            return attributes.Length > 0 ? attributes[0].Description : string.Empty;
        }
    }
}
