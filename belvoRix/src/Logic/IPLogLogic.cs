/*
 * Sweeps the laser current in even steps from a start value to an end value and records one
 * current/power pair per step, for export as semicolon-separated text. Start saves the present
 * current setpoint, sets the first step and arms a five-call warm-up. After that, each CollectData
 * call adds poll time until a log interval has passed and then stores a sample. The next step is
 * set through SetNextCurrent, which takes the stored sample count as its step index. Stop restores
 * the saved setpoint.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace belvoRix.Logic
{
    /// <summary>
    /// Class for handling IP Log
    /// </summary>
    class IPLogLogic
    {
        private class IPLogData
        {
            private float _setpoint;
            private float _current;
            private float _power;

            public float SetPoint
            {
                get { return _setpoint; }
                set { _setpoint = value; }
            }

            public float Current
            {
                get { return _current; }
                set { _current = value; }
            }

            public float Power
            {
                get { return _power; }
                set { _power = value; }
            }
        }

        /// <summary>
        /// Null until Start and again after Abort; HasData and CollectData both check for null.
        /// </summary>
        List<IPLogData> _data;
        LaserCommon laser;
        float _delay;
        float _logInterval;
        int _samples;
        float _samplesInterval;
        int _startdelay;
        bool _started;
        float _curr;
        float _maxp;
        float _savedLaserCurrent;
        float _startCurrent;
        float _endCurrent;

        public IPLogLogic(LaserCommon laser)
        {
            this.laser = laser;
            _data = null;
            _started = false;
        }

        public float LogInterval
        {
            set { _logInterval = value; }
        }

        public float SamplesInterval
        {
            get { return _samplesInterval; }
            set { _samplesInterval = value; }
        }

        public float StartCurrent
        {
            set { _startCurrent = value; }
        }

        public float EndCurrent
        {
            set { _endCurrent = value; }
        }

        public int Samples
        {
            get { return _samples; }
        }

        public float GetCurrent(int idx)
        {
            return _data[idx].Current;
        }

        public float GetPower(int idx)
        {
            return _data[idx].Power;
        }

        public void Start()
        {
            // Saved here so that Stop can put the laser back to the current it had before the
            // sweep.
            _savedLaserCurrent = laser.LaserCurrentSetPoint;
            _samples = 0;
            _delay = 0;
            _maxp = 0;
            _data = new List<IPLogData>();
            // Lasers that lack the dedicated IP log current command are switched to CC mode, and
            // their current is then set with SetCurrent.
            if (!laser.HasCommand(CommandId.SetIpLogCurrent))
            {
                laser.EnterCcMode();
            }
            SetNextCurrent();
            // The first five CollectData calls after Start are skipped, so no sample is taken at
            // once after the first current is set.
            _startdelay = 5;
            _started = true;
        }

        public void Stop()
        {
            if (_started)
            {
                // Restores the saved setpoint through the IP log command twice with 20 ms pauses
                // between, then sends a final value of -9.
                if (laser.HasCommand(CommandId.SetIpLogCurrent))
                {
                    laser.SetIPLogCurrent(_savedLaserCurrent);
                    Thread.Sleep(20);
                    laser.SetIPLogCurrent(_savedLaserCurrent);
                    Thread.Sleep(20);
                    laser.SetIPLogCurrent(-9);
                }
                else
                {
                    laser.SetCurrent(_savedLaserCurrent);
                }
            }
            // Cleared even when the log was not started, so later CollectData calls return false.
            _started = false;
        }

        public void Abort()
        {
            // Drops the samples without restoring the current, and _started stays true, so Stop is
            // still needed.
            _data = null;
        }

        public void WriteCSV(StreamWriter str)
        {
            // Throws if _data is null, as it is before Start or after Abort; check HasData first.
            foreach (IPLogData item in _data)
            {
                str.WriteLine(item.Current + ";" + item.Power);
            }
        }

        public bool HasData()
        {
            return _data != null && _data.Count > 0;
        }

        public void SetNextCurrent()
        {
            float startC = _startCurrent;
            float endC = _endCurrent;
            // Linear step with _samplesInterval as the number of points: with start 0, end 10,
            // _samplesInterval 11 and _samples 3, the current is 0 + 10 * 3 / 10 = 3.
            float currC = startC + ((endC - startC) * _samples / (_samplesInterval - 1));
            _curr = currC;
            if (laser.HasCommand(CommandId.SetIpLogCurrent))
            {
                laser.SetIPLogCurrent(currC);
            }
            else
            {
                laser.SetCurrent(currC);
            }
        }

        /// <summary>
        /// Collect data at next update of log. Return true if data was collected
        /// </summary>
        public bool CollectData()
        {
            // Power is formatted with en-US here and parsed back with en-US on the next line, so
            // the decimal separator stays consistent.
            string strP = laser.LaserPower.ToString(new CultureInfo("en-US"));
            if (!_started || _data == null)
            {
                return false;
            }
            if (_startdelay > 0)
            {
                _startdelay--;
                return false;
            }
            // With PollInterval 250 and LogInterval 1, the delay goes 0.25, 0.5, 0.75, 1.0, so
            // every fourth call after the warm-up stores a sample.
            _delay += laser.PollInterval / 1000f;
            if (_delay < _logInterval)
            {
                return false;
            }
            _delay = 0;
            IPLogData logData = new IPLogData();
            logData.Current = Convert.ToSingle(_curr, new CultureInfo("en-US"));
            logData.Power = Convert.ToSingle(strP, new CultureInfo("en-US"));
            if (logData.Power > _maxp)
            {
                _maxp = logData.Power;
            }
            _data.Add(logData);
            _samples++;
            return true;
        }
    }
}
