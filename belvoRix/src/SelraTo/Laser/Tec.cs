using System;

namespace SelraTo.Laser
{
    /// <summary>
    /// State of one TEC as last read from the laser. Fault is the TEC's 4-bit fault code from the
    /// ReadAll status word (0 = none).
    /// </summary>
    public class Tec
    {
        public bool Enabled { get; set; }

        public bool Running { get; set; }

        public float SetPoint { get; set; } = 25.00f;

        public float Temp { get; set; }

        public float Drive { get; set; }

        public float MaxDrive { get; set; }

        /// <summary>
        /// Lock band: the TEC counts as locked while |Temp - SetPoint| is at most Delta.
        /// </summary>
        public float Delta { get; set; } = 0.2f;

        public string StrDelta
        {
            get { return Delta.ToString(); }
        }

        /// <summary>
        /// Absolute error rounded to 2 decimals.
        /// </summary>
        public float Diff
        {
            get { return (float)(Math.Round(Math.Abs(Temp - SetPoint) * 100) / 100); }
        }

        public string StrDiff
        {
            get { return Diff.ToString(); }
        }

        public bool Locked
        {
            get { return Diff <= Delta; }
        }

        public float Kp { get; private set; }

        public float Ki { get; private set; }

        public float Kd { get; private set; }

        public void PidData(float kp, float ki, float kd)
        {
            Kp = kp;
            Ki = ki;
            Kd = kd;
        }

        public int Fault { get; set; }
    }
}
