namespace SelraTo.Laser
{
    /// <summary>
    /// Generation 5 laser (firmware version starting with 5): four TECs, with the same ReadAll
    /// and ReadAllSetPoints layouts as generation 4.
    /// </summary>
    public class Gen5Laser : LaserCommon
    {
        public Gen5Laser(SerialHandler sh)
            : base(sh, 4)
        {
        }
    }
}
