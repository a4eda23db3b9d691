/*
 * Event arguments with no data; receiving one signals only that the event occurred.
 */
namespace belvoRix.Lysa.ViewController
{
    public class MoreWindowDisconnectEvent : System.EventArgs
    {
        public MoreWindowDisconnectEvent()
        {
        }
    }
}
