/*
 * Base for a laser run mode: it keeps the mode's device name and the laser, and hooks the laser's
 * command-completed event in the constructor. Subclasses refresh their values in
 * OnGetCommandResponse before calling the base to raise GetCommandResponseEventHandler. Select
 * sends the name as the laser's run mode.
 */
using System.Text.RegularExpressions;
using System.Globalization;
using belvoRix.Logic;

namespace belvoRix.Lysa.Model
{
    public abstract class Runmode
    {
        public delegate void CommandResponseDelegate(CommandPath context);

        public event CommandResponseDelegate GetCommandResponseEventHandler;

        public string Name { get; private set; }
        public virtual string PrettyName
        {
            get
            {
                string s = Name;
                // Puts a space before each inner capital, so CurrentModulation becomes Current
                // Modulation before title-casing.
                s = Regex.Replace(s, @"(\B[A-Z])", " $1");
                TextInfo ti = new CultureInfo("en-US", false).TextInfo;
                s = ti.ToTitleCase(s);
                return s;
            }
        }

        protected Laser _laser;

        /// <summary>
        /// When the device has reported no run mode yet, every run mode counts as selected.
        /// </summary>
        public bool Selected { get => _laser.GetDeviceProperty(CommandPath.laser1__runmode) == null || _laser.GetDeviceProperty(CommandPath.laser1__runmode) == Name; }

        protected Runmode(string name, Laser laser)
        {
            Name = name;
            _laser = laser;
            _laser.GetCommandCompletedEventHandler += OnGetCommandResponse;
        }
        
        ~Runmode()
        {
            _laser.GetCommandCompletedEventHandler -= OnGetCommandResponse;
        }

        public void Select()
        {
            _laser.SendCommand(CommandAction.Set, CommandPath.laser1__runmode, Name);
        }
        protected virtual void OnGetCommandResponse(CommandPath context)
        {
            GetCommandResponseEventHandler?.Invoke(context);
        }
    }
}
