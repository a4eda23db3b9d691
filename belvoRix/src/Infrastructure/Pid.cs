namespace belvoRix.Infrastructure
{
    /// <summary>
    /// PID values as parsed from string obrained through Laser interface that uses '.' as decimal separator.
    /// </summary>
    public class Pid
    {
        public float P { get; private set; }
        public float I { get; private set; }
        public float D { get; private set; }
        public Pid(float p, float i, float d)
        {
            P = p;
            I = i;
            D = d;
        }
        /// <summary>
        /// Expects at least three space-separated numbers. Fewer throws IndexOutOfRangeException,
        /// extras are ignored, and doubled spaces shift the fields.
        /// </summary>
        public Pid(string pid)
        {
            string[] pArray = pid.Split(' ');
            P = pArray[0].ToFloat();
            I = pArray[1].ToFloat();
            D = pArray[2].ToFloat();
        }
    }
}
