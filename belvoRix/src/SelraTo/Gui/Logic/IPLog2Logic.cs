/*
 * Runs a stepped current sweep on a laser and records pairs of current and power. Start saves the
 * laser's current setpoint, clears the list and drives the first current. A periodic caller then
 * invokes CollectData, which ignores five calls and then stores one pair each time the accumulated
 * 0.2 steps reach the log interval. Each stored pair advances the sample count that SetNextCurrent
 * uses to pick the next current. Stop restores the saved setpoint, and WriteCSV exports the pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Threading;
using SelraTo.Laser;

namespace SelraTo.Gui.Logic
{
    internal class IPLog2Logic
    {
        class IPLogData
        {
            private float _setpoint;
            private float _current;
            private float _power;

            public float SetPoint { get { return _setpoint; } set { _setpoint = value; } }
            public float Current { get { return _current; } set { _current = value; } }
            public float Power { get { return _power; } set { _power = value; } }
        }

        private List<IPLogData> _data;
        private LaserCommon laser;

        /// <summary>
        /// Grows by 0.2 on each CollectData call after the start delay and resets to zero when a
        /// sample is taken, so it is measured in the same units as _logInterval.
        /// </summary>
        private float _delay;

        private float _logInterval;
        private int _samples;
        private float _samplesInterval;
        /// <summary>
        /// Number of CollectData calls ignored after Start before any timing begins.
        /// </summary>
        private int _startdelay;
        private bool _started;

        private float _curr;

        private float _maxp;

        private float _savedLaserCurrent;

        private float _startCurrent;
        private float _endCurrent;
		
		public IPLog2Logic(LaserCommon laser)
        {
            this.laser = laser;
            _data = null;
            _started = false;
        }

        #region Getter/Setter

        public float LogInterval { set { _logInterval = value; } }
        public float SamplesInterval { get { return _samplesInterval; } set { _samplesInterval = value; } }
        public float StartCurrent { set { _startCurrent = value; } }
        public float EndCurrent { set { _endCurrent = value; } }
        public int Samples { get {return _samples;} }
        public float GetCurrent(int idx) { return _data[idx].Current; }
        public float GetPower(int idx) { return _data[idx].Power; }
        #endregion

        #region Functions

        public void Start()
        {
            _savedLaserCurrent = laser.LaserCurrentSetPoint;
            _samples = 0;
            _delay = 0.0f;
            _maxp = 0.0f;
            _data = new List<IPLogData>();
            SetNextCurrent();
            _startdelay = 5;
            _started = true;
        }

        public void Stop()
        {
            if (_started)
            {
                // Sends the setpoint saved in Start twice with 20 ms pauses, then sends -9.0. None
                // of this happens unless a run is active.
                laser.SetIPLogCurrent(_savedLaserCurrent);
                Thread.Sleep(20);
                laser.SetIPLogCurrent(_savedLaserCurrent);
                Thread.Sleep(20);
                laser.SetIPLogCurrent(-9.0f);
            }
            _started = false;   
        }

        public void Abort()
        {
            // Dropping the list makes CollectData return false and HasData report empty. _started
            // stays set, so Stop still restores the current.
            _data = null;
        }

        public void WriteCSV(StreamWriter str)
        {
            foreach (IPLogData d in _data)
            {
                str.WriteLine(d.Current + ";" + d.Power);
            }
        }

        public bool HasData()
        {
            if (_data != null && _data.Count > 0) return true;
            return false;
        }

        public void SetNextCurrent()
        {
            float s = _startCurrent;
            float e = _endCurrent;
            // Steps linearly from start to end. With start 0, end 2 and _samplesInterval 5,
            // samples 0, 1 and 4 give 0, 0.5 and 2.
            float c = s + (e - s) * _samples / (_samplesInterval - 1);
            _curr = c;
            laser.SetIPLogCurrent(c);
        }

        public bool CollectData()
        {
            // Power is read on every call, even when no sample is due, and is passed through an
            // en-US string before being stored.
            string power = laser.LaserPower.ToString(new CultureInfo("en-US"));
            if (_started && _data != null)
            {
                if (_startdelay > 0)
                {
                    _startdelay--;
                    return false;
                }
                _delay += 0.2f;
                if (_delay >= _logInterval)
                {

                    _delay = 0.0f;
                    IPLogData dataSet = new IPLogData();

                    dataSet.Current = Convert.ToSingle(_curr,new CultureInfo("en-US"));
                    dataSet.Power = Convert.ToSingle(power,new CultureInfo("en-US"));

                    if (dataSet.Power > _maxp)
                    {
                        _maxp = dataSet.Power;
                    }
                    _data.Add(dataSet);
                    _samples++;
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
