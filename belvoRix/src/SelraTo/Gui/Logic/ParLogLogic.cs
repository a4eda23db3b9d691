/*
 * Records periodic snapshots of laser diode and TEC readings from a LaserCommon and writes them
 * out as semicolon-separated lines. The constructor subscribes to the laser's update event, and
 * each ReadAll response builds a snapshot. CollectData keeps a snapshot only while started, and
 * only once enough 0.2 steps have added up to the log interval. Start must run before WriteCSV,
 * since it creates the list that both of them use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SelraTo.Laser;

namespace SelraTo.Gui.Logic
{
    internal class ParLogLogic
    {
        readonly LaserCommon laser;
        List<ParLogData> _data;
        float _logInterval;
        float _delay;
        bool _started;

        public ParLogLogic(LaserCommon laser)
        {
            _data = null;
            _started = false;
            this.laser = laser;
            laser.LaserUpdatedEvent+=new EventHandler<LaserUpdatedEvent>(NewLogData);
        }

        public bool Started
        {
            get { return _started; }
            set { _started=value; }
        }


        public float LogInterval
        {
            set { _logInterval = value; }
        }

        /// <summary>
        /// Drops any earlier samples by allocating a fresh list and restarts the interval count;
        /// setting Started on its own pauses or resumes without clearing.
        /// </summary>
        public void Start()
        {
            _delay = 0;
            _data = new List<ParLogData>();
            _started = true;
        }


        /// <summary>
        /// Column order for each line: current, voltage, power, RMS, then temperature and drive for
        /// the LD TEC and for TECs 1 to 3.
        /// </summary>
        public void WriteCSV(StreamWriter str)
        {
            foreach (ParLogData t in _data)
            {
                str.Write(t.LdCurr + ";" + t.LdVolt + ";" + t.LdPow + ";" + t.Rms);
                str.Write(";" + t.TecLdTemp + ";" + t.TecLdDrive);
                str.Write(";" + t.Tec1Temp + ";" + t.Tec1Drive);
                str.Write(";" + t.Tec2Temp + ";" + t.Tec2Drive);
                str.WriteLine(";" + t.Tec3Temp + ";" + t.Tec3Drive);
            }
        }

        public void Stop()
        {
            if (_data == null)
                return;
        }


        private void CollectData(ParLogData data)
        {
            if (!_started || _data == null)
                return;

            // Each accepted event counts as 0.2 towards the interval. With LogInterval 1.0 about
            // every fifth ReadAll is stored; with 0 or less every one is.
            _delay += 0.2F;
            if (_delay < _logInterval)
                return;
            _delay = 0;
            _data.Add(data);
        }

        private void NewLogData(object sender, LaserUpdatedEvent e)
        {
            var lstTec=laser.GetTecs();
            // Only ReadAll responses produce a sample; other command ids are ignored.
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.ReadAll:
                    var curr = new ParLogData();
                    curr.Tec1Temp = lstTec[0].Temp;
                    curr.Tec2Temp = lstTec[1].Temp;
                    curr.Tec3Temp = lstTec[2].Temp;
                    // Indexes 0 to 2 assume at least three TECs. A fourth, when present, fills the
                    // LD TEC fields; with only three they are set to 0.
                    curr.TecLdTemp = lstTec.Length > 3 ? lstTec[3].Temp : 0;
                    curr.Tec1Drive = lstTec[0].Drive;
                    curr.Tec2Drive = lstTec[1].Drive;
                    curr.Tec3Drive = lstTec[2].Drive;
                    curr.TecLdDrive = lstTec.Length > 3 ? lstTec[3].Drive : 0;
                    curr.LdCurr = laser.LaserCurrent;
                    curr.LdPow = laser.LaserPower;
                    curr.LdVolt = laser.LaserDiodeVoltage;
                    curr.Rms = laser.RmsPercent;
                    CollectData(curr);
                    break;
            }
        }

        class ParLogData
        {
            public float LdCurr { get; set;}
            public float LdVolt { get; set; }
            public float LdPow { get; set; }
            public float Rms { get; set; }

            public float TecLdTemp { get; set; }
            public float TecLdDrive { get; set; }

            public float Tec1Temp { get; set; }
            public float Tec1Drive { get; set; }

            public float Tec2Temp { get; set; }
            public float Tec2Drive { get; set; }

            public float Tec3Temp { get; set; }
            public float Tec3Drive { get; set; }
        }
    }
}
