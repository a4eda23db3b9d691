using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Tests.Support
{
    /// <summary>
    /// Runs the simulated laser (stubs/laser-sim/lasersim.py, the stand-in for the device) on a
    /// pseudo-terminal linked at Port, and talks to its control socket. The test process must run
    /// with LD_PRELOAD=stubs/laser-sim/libptyshim.so for Mono to open the port.
    /// </summary>
    public sealed class SimLaser : IDisposable
    {
        private readonly Process _process;
        private readonly string _ctl;
        private readonly string _log;

        public string Port { get; }

        private SimLaser(Process process, string port)
        {
            _process = process;
            Port = port;
            string dir = Environment.GetEnvironmentVariable("LASERSIM_DIR") ?? "/tmp/lasersim";
            _ctl = Path.Combine(dir, Path.GetFileName(port) + ".ctl");
            _log = Path.Combine(dir, Path.GetFileName(port) + ".log");
        }

        /// <summary>The folder holding stubs/, found by walking up from the test assembly.</summary>
        public static string RepoRoot
        {
            get
            {
                string dir = Path.GetDirectoryName(typeof(SimLaser).Assembly.Location);
                while (dir != null && !Directory.Exists(Path.Combine(dir, "stubs", "laser-sim")))
                {
                    dir = Path.GetDirectoryName(dir);
                }
                return dir ?? throw new DirectoryNotFoundException("stubs/laser-sim not found above the test assembly");
            }
        }

        private static string Script => Path.Combine(RepoRoot, "stubs", "laser-sim", "lasersim.py");

        /// <summary>
        /// Starts a simulator with the given profile (profiles/NAME.txt). Without a link the first
        /// free /dev/ttyUSB90..99 is used. Returns once the link exists.
        /// </summary>
        public static SimLaser Start(string profile, string link = null)
        {
            for (int i = 90; i < 100; i++)
            {
                string port = link ?? "/dev/ttyUSB" + i;
                if (link == null && (File.Exists(port) || Directory.Exists(port)))
                {
                    continue;
                }
                var process = Process.Start(new ProcessStartInfo("python3", $"\"{Script}\" {profile} --link {port}")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                });
                var watch = Stopwatch.StartNew();
                while (!File.Exists(port) && !process.HasExited && watch.ElapsedMilliseconds < 5000)
                {
                    Thread.Sleep(20);
                }
                if (File.Exists(port) && !process.HasExited)
                {
                    return new SimLaser(process, port);
                }
                if (!process.HasExited)
                {
                    process.Kill();
                }
                if (link != null)
                {
                    throw new InvalidOperationException("lasersim did not start: " + process.StandardError.ReadToEnd());
                }
            }
            throw new InvalidOperationException("no free /dev/ttyUSB90..99 for lasersim");
        }

        /// <summary>Changes a state key of the simulated device, e.g. Set("tec1f", "3"), Set("ilk", "0"), Set("1:lfault", "2").</summary>
        public void Set(string key, string value)
        {
            string reply = Control("set " + key + " " + value);
            if (reply != "OK")
            {
                throw new InvalidOperationException("lasersim: " + reply);
            }
        }

        /// <summary>Reads a state key of the simulated device, e.g. Get("phase") or Get("lc").</summary>
        public string Get(string key) => Control("get " + key);

        /// <summary>Every command the device received so far, in order, one per entry.</summary>
        public string[] ReceivedCommands()
        {
            using (var reader = new StreamReader(new FileStream(_log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>True once the device received the command.</summary>
        public bool Received(string command) => ReceivedCommands().Contains(command);

        /// <summary>True once the device received the set command and, after it, the read-back.</summary>
        public bool SetAndReadBack(string set, string get) => ReceivedCommands().SkipWhile(c => c != set).Contains(get);

        private string Control(string request)
        {
            var process = Process.Start(new ProcessStartInfo("python3", $"\"{Script}\" --ctl {_ctl} {request}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            string reply = process.StandardOutput.ReadToEnd().Trim();
            process.WaitForExit();
            return reply;
        }

        /// <summary>Stops the simulator with SIGTERM, so it removes its link, and waits for it.</summary>
        public void Dispose()
        {
            if (!_process.HasExited)
            {
                Process.Start(new ProcessStartInfo("kill", _process.Id.ToString()) { UseShellExecute = false }).WaitForExit();
                if (!_process.WaitForExit(5000))
                {
                    _process.Kill();
                }
            }
            _process.Dispose();
        }
    }
}
