/*
 * Sweeps a laser's current in steps and records one reading per step. Start saves the laser's on
 * state, current setpoint and mode, disables autostart, switches to constant-current mode, turns
 * the laser on and sets the first current. CollectData skips its first five calls, then stores a
 * reading with the set current once the log interval has passed. CollectData doesn't call
 * SetNextCurrent, so the caller moves the sweep on. Stop restores the saved state, and Abort also
 * drops the data, so HasData turns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using belvoRix.Logic.Lasers;
using System.Globalization;

namespace belvoRix.Logic {
    class ILogLogic
    {
        /// <summary>
        /// One sweep point, pairing the current that was set with the reading taken at it.
        /// </summary>
        class ILogData
        {
            private float _setpoint;
            public float SetPoint
            {
                get { return _setpoint; }
                set
                {
                    _setpoint = value;
                }
            }

            private float _current;
            public float Current
            {
                get { return _current; }
                set
                {
                    _current = value;
                }
            }

            private float _data;
            public float Data
            {
                get { return _data; }
                set
                {
                    _data = value;
                }
            }
        }

        List<ILogData> _data;
        Laser laser;
        /// <summary>
        /// _delay adds PollInterval / 1000 on each counted call since the last stored sample and is
        /// compared with _logInterval.
        /// </summary>
        float _delay;
        float _logInterval;
        int _samples;
        float _samplesInterval;
        int _startdelay;
        bool _started;
        float _curr;
        float _maxp;
        float _savedLaserCurrent;
        float _startCurrent, _endCurrent;
		/// <summary>
		/// Flags captured in Start so that ResetState can return the laser to the mode and power
		/// state it had before the sweep.
		/// </summary>
		bool wasInConstantPower = false;
		bool wasInConstantCurrent = false;
		bool wasInModulation = false;
		bool wasOn = false;
        bool wasInAutostart = false;

        public ILogLogic(Laser laser)
        {
            this.laser = laser;
            _data = null;
            _started = false;
        }

        public float LogInterval { set { _logInterval = value; } }
        public float SamplesInterval { get { return _samplesInterval; } set { _samplesInterval = value; } }
        public float StartCurrent { set { _startCurrent = value; } }
        public float EndCurrent { set { _endCurrent = value; } }
        public int Samples { get { return _samples; } }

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
			wasOn = laser.Armed;
			_savedLaserCurrent = laser.LaserCurrentSetPoint;
            wasInAutostart = laser.AutoStart;
            wasInConstantCurrent = laser.ConstantCurrent;
			wasInConstantPower = laser.ConstantPower;
			wasInModulation = laser.Modulation;
			_samples = 0;
            _delay = 0;
            _maxp = 0;
			_data = new List<ILogData>();
            // Autostart is switched off, with a 200 ms pause, before the mode changes, and it is
            // switched back on only in ResetState.
            laser.DisableAutoStart();
            Thread.Sleep(200);
            laser.EnterCcMode();
            laser.SetLaserOn();
            SetNextCurrent();
            _startdelay = 5;
            _started = true;
        }

        private void ResetState()
        {
			if (!wasOn)
			{
				laser.SetLaserOff();
			}
			laser.SetCurrent(_savedLaserCurrent);

            // A laser that was in constant-current mode is left alone, since Start already put it
            // there; otherwise constant power takes precedence over modulation.
            if (!wasInConstantCurrent)
            {
                if(wasInConstantPower)
                {
                    laser.EnterCpMode();
                }
                else if(wasInModulation)
                {
                    laser.EnterModMode();
                }
            }
            Thread.Sleep(200);

            if (wasInAutostart == true)
            {
					laser.EnableAutoStart();
					Thread.Sleep(50);
					laser.Restart();
					Thread.Sleep(50);
					laser.SetLaserOff();
			}
            Thread.Sleep(200);
        }

        public void Stop()
        {
            if(_started == true)
            {
                ResetState();
				// The saved setpoint is sent three more times, 20 ms apart, after ResetState has
				// already set it once.
				for (int i = 0; i < 3; i++)
				{
					laser.SetCurrent(_savedLaserCurrent);
					Thread.Sleep(20);
				}
			}
            _started = false;
        }

        public void Abort()
        {
            _data = null;
            Stop();
        }

        public void WriteCSV(StreamWriter str)
        {
            foreach (ILogData dat in _data)
            {
                str.WriteLine(dat.Current.ToString() + ";" + dat.Data.ToString());
            }
        }

        public bool HasData()
        {
            return _data != null && _data.Count > 0;
        }

        public void SetNextCurrent()
        {
            float start = _startCurrent;
            float end = _endCurrent;
            // Steps run linearly from StartCurrent, with step k at start + (end - start) * k /
            // (SamplesInterval - 1); e.g. 0 to 100 with SamplesInterval 11 gives 50 at k = 5 and
            // 100 at k = 10.
            float current = start + (end - start) * _samples / (_samplesInterval - 1);
            _curr = current;
            laser.SetCurrent(current);
        }

        public bool CollectData()
        {
            string data = laser.GetILogData().ToString(new CultureInfo("en-US")); //Change to use point as decimal separator
            if (_started == false || _data == null)
            {
                return false;
            }

            if (_startdelay > 0)
            {
                _startdelay--;
                return false;
            }

            // E.g. with PollInterval 250 and LogInterval 1.0, _delay reaches 0.25, 0.5 and 0.75
            // without storing; the fourth call reaches 1.0, stores a sample and resets the delay.
            _delay += laser.PollInterval / 1000.0f;
            if (_delay < _logInterval)
            {
                return false;
            }
            _delay = 0;
            ILogData dat = new ILogData();
            dat.Current = Convert.ToSingle(_curr, new CultureInfo("en-US"));
            dat.Data = Convert.ToSingle(data, new CultureInfo("en-US"));
            if (dat.Data > _maxp)
            {
                _maxp = dat.Data;
            }

            _data.Add(dat);
            ++_samples;
            return true;
        }
    }
}
