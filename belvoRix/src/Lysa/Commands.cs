using belvoRix.Logic;
using System;

namespace belvoRix.Lysa
{
    public class LaserUpdatedEvent : EventArgs
    {
        private Command _command;
        public LaserUpdatedEvent(Command command)
        {
            _command = command;
        }
        /// <summary>
        /// The command that updated the laser information
        /// </summary>
        public Command Command
        {
            get
            {
                return _command;
            }
        }
    }
    public class LaserSerialRepsonseEvent : EventArgs
    {
        private Command _command;
        public LaserSerialRepsonseEvent(Command c)
        {
            _command = c;
        }

        public Command Command
        {
            get
            {
                return _command;
            }
        }
    }
    public static class CommandContextExtensions
    {
        public static string ToPathString(this CommandPath path)
        {
            return Command.MakeString(path);
        }
    }
    /// <summary>
    /// The command that gets sent to laser and should be cross platform and language independant
    /// </summary>
    public class Command : CommandResponse
    {
        /// <summary>
        /// The action verb of the command as described in the protocol
        /// </summary>
        public CommandAction Action { get; private set; }
        /// <summary>
        /// The path of the command as described in the protocol
        /// </summary>
        public CommandPath Path { get; private set; }
        /// <summary>
        /// The arguments of the command, if any, as described in the protocol
        /// </summary>
        public string Arguments { get; private set; }        
        /// <summary>
        /// The instance that sent the command.
        /// </summary>
        public object Sender { get; private set; }
        /// <summary>
        /// Converting underline to colon.
        /// </summary>
        public static string MakeString(CommandPath path)
        {
            // A member named X__Y yields "X:Y".
            return path.ToString().Replace("__", ":"); // i don't know why enums don't support colons.
        }
        /// <summary>
        /// Converting underline to colon, adding verb depending on action, and arguments list separated by space.
        /// </summary>
        public static string MakeString(CommandAction action, CommandPath path, string arguments = "")
        {
            if (action == CommandAction.Get)
            {
                // The "?" follows the path directly, and arguments come after one space, e.g.
                // "X:Y? 1".
                return MakeString(path) + "?" + (arguments.Length > 0 ? (" " + arguments) : "");
            }
            else
            { // any command can have arguments
                return MakeString(path) + (arguments.Length > 0 ? (" " + arguments) : "");
            }
        }
        /// <summary>
        /// Create command using these
        /// </summary>
        public Command(CommandAction action, CommandPath path, string arguments = "", object sender = null) :base(CommandId.LysaCommand, "", MakeString(action, path, arguments))
        {
            Action = action;
            Path = path;
            Arguments = arguments;
            Sender = sender;
        }
        /// <summary>
        /// Create a string which will be parsed to set the LysaCommand
        /// </summary>
        public Command(string commandString, object sender = null) : base(CommandId.LysaCommand, "", "")
        {
            commandString = commandString.Trim();
            Action = CommandAction.Do;
            Path = CommandPath.__undefined__;
            Sender = sender;

            // The action is inferred: a trailing "?" means Get, two or more space-separated words
            // mean Set, and anything else means Do.
            if (commandString.EndsWith("?"))
            {
                Action = CommandAction.Get;
            } else if(commandString.Split(' ').Length >= 2) { // not only for Fetch
                Action = CommandAction.Set;
            }
            // The first match in declaration order wins, so a path whose text is a prefix of a
            // later one hides it.
            foreach(CommandPath p in Enum.GetValues(typeof(CommandPath)))
            {
                if(commandString.StartsWith(MakeString(p)))
                {
                    Path = p;
                    break;
                }
            }
            if(Path == CommandPath.__undefined__)
            {
                // Unknown paths leave Sendstring as passed to the base constructor and Arguments
                // unset.
                return;
            }
            string arguments = commandString.Substring(MakeString(Path).Length).Trim();
            if (Action == CommandAction.Get && arguments.EndsWith("?"))
            {
                arguments = arguments.Substring(0, arguments.Length - 1).Trim();
            }
            Arguments = arguments;

            // Rebuilding normalises the spacing between path and arguments to one space.
            Sendstring = MakeString(Action, Path, arguments);
        }
        /// <summary>
        /// Sends the string verbatim. Action and Path stay __undefined__ because nothing is parsed.
        /// </summary>
        public static Command AliasCommand(string aliasCommandString, object sender = null) 
        {
            return new Command()
            {
                Sendstring = aliasCommandString,
                Sender = sender
            };
        }
        private Command(): base(CommandId.LysaCommand, "", "")
        {
            Action = CommandAction.__undefined__;
            Path = CommandPath.__undefined__;
        }
        public override string ToString()
        {
            return MakeString(Action, Path, Arguments ?? "");
        }
    }
}
