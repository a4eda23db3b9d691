namespace SelraTo.Laser
{
    /// <summary>
    /// Generation 4 laser (firmware version starting with 4 or lower): four TECs, with the
    /// 18-field ReadAll and 22-field ReadAllSetPoints layouts that LaserCommon parses.
    /// </summary>
    public class Gen4Laser : LaserCommon
    {
        public Gen4Laser(SerialHandler sh)
            : base(sh, 4)
        {
        }
    }
}
