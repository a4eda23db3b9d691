namespace SelraTo.Laser
{
    /// <summary>
    /// A command on its way to the laser and, once it arrives, the reply to it. Sender tells
    /// whose command it was (null for the laser's own polling).
    /// </summary>
    public class CommandResponse
    {
        private object _sender;
        private CommandId _commandId;
        private string _resp;
        private string _sendString;

        public CommandResponse(CommandId commandid, string args, string sendstring)
            : this(null, commandid, args, sendstring)
        {
        }

        public CommandResponse(object sender, CommandId commandid, string args, string sendstring)
        {
            _sender = sender;
            _commandId = commandid;
            _resp = "";
            _sendString = sendstring;
        }

        public object Sender
        {
            get { return _sender; }
        }

        public CommandId CommandId
        {
            get { return _commandId; }
        }

        public string Resp
        {
            get { return _resp; }
            set { _resp = value; }
        }

        public string Sendstring
        {
            get { return _sendString; }
        }
    }
}
