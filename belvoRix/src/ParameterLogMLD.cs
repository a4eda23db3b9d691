/*
 * Writes a parameter log for a laser with several TECs. On each ReadAll response, it captures a
 * timestamp, the diode current and power, and every TEC reading, then hands them to the base
 * CollectData. The CSV output has one row per sample: Time, LdCurr and LdPow, followed by a
 * temperature and drive column pair for each TEC.
 */
using System.IO;

using belvoRix.Logic;
using belvoRix.Logic.Lasers;
using belvoRix.Logic.Lasers.Support;

namespace belvoRix
{
    /// <summary>
    /// ParameterLog object for a laser with multiple Tecs
    /// </summary>
    public class ParameterLogMLD : ParameterLog
    {
        public ParameterLogMLD(Laser laser) : base(laser)
        {
        }

        protected override void WriteCSV(StreamWriter str)
        {
            foreach (ParLogData logData in _data)
            {
                str.Write(logData.TimeStamp + ";" + logData.LdCurr + ";" + logData.LdPow);
                foreach (Tec tecInfo in logData.Tecs)
                {
                    // The row has two columns per TEC, so it lines up with the header only if
                    // GetTecs returned as many TECs as NumberOfTecs.
                    str.Write(";" + tecInfo.Temp + ";" + tecInfo.Drive);
                }
                str.Write(System.Environment.NewLine);
            }
        }

        protected override void WriteHeader(StreamWriter str)
        {
            ParLogData logData = new ParLogData(laser.NumberOfTecs);
            str.Write("Time;LdCurr;LdPow");
            // With two TECs, the header reads Time;LdCurr;LdPow;Tec 1 Temp;Tec 1 Drive;Tec 2
            // Temp;Tec 2 Drive.
            for (int i = 0; i < logData.Tecs.Length; i++)
            {
                str.Write(";Tec " + (i + 1) + " Temp;Tec " + (i + 1) + " Drive");
            }
            str.Write(System.Environment.NewLine);
        }

        protected override void NewLogData(object sender, LaserUpdatedEvent e)
        {
            Tec[] tecs = laser.GetTecs();
            CommandId id = e.CommandResponse.CommandId;
            // Only ReadAll responses produce a sample; every other command response is ignored.
            if (id == CommandId.ReadAll)
            {
                ParLogData parData = new ParLogData(tecs.Length);
                for (int i = 0; i < parData.Tecs.Length; i++)
                {
                    parData.Tecs[i] = tecs[i];
                }
                // Local time with seconds precision, so two samples within the same second share a
                // timestamp.
                parData.TimeStamp = System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                parData.LdCurr = laser.LaserCurrent;
                parData.LdPow = laser.LaserPower;
                CollectData(parData);
            }
        }
    }
}
