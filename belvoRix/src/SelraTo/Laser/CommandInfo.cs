namespace SelraTo.Laser
{
    /// <summary>
    /// One entry of a laser's command dictionary: the text sent on the wire, its help text, and
    /// whether it needs a login to send (NeedsAuth) or to be listed in the help (SecretHelp).
    /// </summary>
    public class CommandInfo
    {
        private string _name;
        private string _info;
        private bool _needsAuth;
        private bool _secretHelp;

        public CommandInfo(string name, string info, bool auth, bool secretHelp)
        {
            _name = name;
            _info = info;
            _needsAuth = auth;
            _secretHelp = secretHelp;
        }

        public string Name
        {
            get { return _name; }
        }

        public string Info
        {
            get { return _info; }
        }

        public bool NeedsAuth
        {
            get { return _needsAuth; }
        }

        public bool SecretHelp
        {
            get { return _secretHelp; }
        }
    }
}
