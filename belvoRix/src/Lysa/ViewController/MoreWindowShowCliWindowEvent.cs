/*
 * Event arguments with no fields; the event's type is its whole message.
 */
namespace belvoRix.Lysa.ViewController
{
    public class MoreWindowShowCliWindowEvent : System.EventArgs
    {
        public MoreWindowShowCliWindowEvent()
        {
        }
    }
}
