/*
 * Keeps one PortServer per present serial port and drives each one through identification. A scan
 * thread relists the ports, creates servers for new names and disposes servers whose port has
 * vanished or become ignored. It then probes every non-ignored server under that server's own
 * monitor. Each server tracks a connected laser and an unknown laser that awaits a type choice,
 * and announces every change through laserListUpdated. Start, the WMI insertion and removal
 * watchers and a closed-port event from a server's serial handler all release semScan, so the loop
 * scans at once instead of waiting out its 2000 ms timeout. Stop must follow Start, and LaserList
 * always takes portServerLock before any server's portMonitor.
 */
using belvoRix.Logic.Lasers;
using belvoRix.Infrastructure;
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using System.Diagnostics;

namespace belvoRix.Logic
{
    /// <summary>
    /// Lasers are either added as a port server or as an unknown laser.
    /// This list monitors for new ports and tries its best to identify what laser
    /// the port holds (inits the port server).
    /// It is also monitoring if a connected port is removed, meaning the laser was
    /// unplugged.
    /// It is adding and removing both port servers and unknown lasers.
    /// </summary>
    public class LaserList
    {
        /// <summary>
        /// Raised for port removal, for laser and unknown additions and removals, and for scan
        /// progress. Every raise passes a null sender and the affected PortServer. It is invoked
        /// directly, so a handler must be attached before Start lists the ports.
        /// </summary>
        public event EventHandler<LaserListUpdated> laserListUpdated;
        /// <summary>
        /// List of all port servers.
        /// </summary>
        private Dictionary<string, PortServer> portServers;

        private List<string> ignoredPorts;

        private LaserTypeResolver LaserTypeResolver;

        /// <summary>
        /// Watchers for creation and deletion of USB controller devices. Both stay null when the
        /// runtime lacks WMI events, which is why Start and Stop use null-conditional calls.
        /// </summary>
        private ManagementEventWatcher insertWatcher;
        private ManagementEventWatcher removeWatcher;

        /// <summary>
        /// The laser session. Allows what others may know as a mutex.
        /// </summary>
        private Session _session;

        /// <summary>
        /// Supplies the ignored port names, which are read again on every listing and every scan
        /// pass, so a port added to them loses its server at the next listing.
        /// </summary>
        private PortSettingsFile PortSettings;

        /// <summary>
        /// Mutex for adding/removing port servers/unknowns
        /// from the port server/unkown list.
        /// </summary>
        private object laserListLock;
        /// <summary>
        /// Mutex for adding/removing lasers from the
        /// laserlist.
        /// </summary>
        private object portServerLock;

        /// <summary>
        /// A semaphore blocking the scanning whenever it is empty (0); the scan loop waits
        /// at most 2000ms on it. Just use a higher value than 1000. This is set to add
        /// extra scans in case an event triggers on the tracker detection not working.
        /// </summary>
        private Semaphore semScan = new Semaphore(0, 1000);

        /// <summary>
        /// Released once by scanPorts after its loop ends and every laser is disconnected. Stop
        /// blocks on it, so Stop returns only after the scan thread has finished.
        /// </summary>
        private Semaphore semThreadClose = new Semaphore(0, 1000);

        /// <summary>
        /// Result of the latest port listing. It is reassigned from the scan thread and from the
        /// WMI event threads, so readers copy the reference before iterating.
        /// </summary>
        private List<PortNameAndType> serialPorts;

        /// <summary>
        /// Loop flag for scanPorts. Clearing it ends the loop after the current pass, and that pass
        /// can still wait up to 2000 ms on semScan.
        /// </summary>
        private bool scanningPorts;

        /// <summary>
        /// Builds the collections and the two watchers but starts nothing; Start must be called
        /// before ports are listed or scanned.
        /// </summary>
        public LaserList(PortSettingsFile portSettings)
        {
            try
            {
                portServers = new Dictionary<string, PortServer>();
                this.LaserTypeResolver = new LaserTypeResolver();
                ignoredPorts = new List<string>();
                PortSettings = portSettings;
                laserListLock = new object();
                portServerLock = new object();

                // WITHIN 2 makes WMI poll every 2 s for new Win32_USBControllerDevice instances,
                // so a plug-in can be reported up to about 2 s late.
                WqlEventQuery insertQuery = new WqlEventQuery("SELECT * FROM __InstanceCreationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_USBControllerDevice'");
                insertWatcher = new ManagementEventWatcher(insertQuery);
                insertWatcher.EventArrived += new EventArrivedEventHandler(DeviceInsertedEvent);

                WqlEventQuery removeQuery = new WqlEventQuery("SELECT * FROM __InstanceDeletionEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_USBControllerDevice'");
                removeWatcher = new ManagementEventWatcher(removeQuery);
                removeWatcher.EventArrived += new EventArrivedEventHandler(DeviceRemovedEvent);
            }
            catch (NotImplementedException)
            {
                // This runtime has no WMI events (Mono): the scan loop re-lists the ports every 2 s.
            }
            catch (Exception e)
            {
                // Any other setup failure is only shown. Fields assigned before the failure keep
                // their values, and watchers not yet created stay null.
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// The watchers stop first so no new device events arrive during shutdown. The call then
        /// blocks until scanPorts finishes its pass, disconnects every laser and releases
        /// semThreadClose.
        /// </summary>
        public void Stop()
        {
            insertWatcher?.Stop();
            removeWatcher?.Stop();
            scanningPorts = false;
            semThreadClose.WaitOne();
            
        }

        /// <summary>
        /// The first listing runs on the caller's thread, so servers for ports that are already
        /// present exist before the scan thread starts. The final Release lets the first wait in
        /// scanPorts return at once instead of after 2000 ms.
        /// </summary>
        public void Start()
        {
            serialPorts = GetSerialPortNames();
            insertWatcher?.Start();
            removeWatcher?.Start();
            Thread scanThread = new Thread(scanPorts);
            scanningPorts = true;
            scanThread.Start();

            semScan.Release();
        }

        /// <summary>
        /// Body of the scan thread. Each pass relists the ports, waits for a wake-up or 2000 ms,
        /// and probes every non-ignored server with a blocking ScanPort. This repeats until Stop
        /// clears scanningPorts.
        /// </summary>
        public void scanPorts()
        {

            // Holds the servers to probe in this pass, despite its name. It is a snapshot because
            // ScanPort can call RemovePortServer, and removing from portServers while enumerating
            // its Values would throw.
            List<PortServer> removeList = new List<PortServer>();

            while (scanningPorts)
            {
                serialPorts = GetSerialPortNames();
                // Returns early on any Release from Start, device events or a closed serial port,
                // and otherwise after 2000 ms. The return value is ignored, so a timeout still
                // runs a full pass.
                semScan.WaitOne(2000);
                removeList.Clear();
                lock (portServerLock)
                {
                    foreach (PortServer p in portServers.Values)
                    {
                        //Only add ports in current serial port list, and that are not ignored, to a list of
                        //port servers that must be scanned.
                        if (!PortSettings.GetIgnoredPorts().Contains(p.PortName))
                        {
                            removeList.Add(p);
                        }
                    }
                }
                // New ports are added to the port servers in this list when they are discovered in the
                // serial port name list.
                // If a port server has an active port as this (established connection), then we must
                // make sure that the laser is (still) connected. If the laser cannot be contacted (e.g.
                // died or disconnected, then the laser must be removed from the list and the port server
                // must be closed.
                // If the port server has an unkown laser present, then the port must be
                // scanned to see if it has become valid from a laserlist point of view (a laser was connected to
                // the port since last scan, or the laser connected is only present on a £$&&ed up port like COM1).

                foreach (PortServer p in removeList)
                {
                    // Runs outside portServerLock, so other callers of the list are not held up by
                    // seconds of serial traffic on each port.
                    p.ScanPort(true);
                }
            }

            // Runs once after the loop ends. DisconnectLaser(false) drops each laser without
            // turning it into an unknown.
            lock (portServerLock)
            {
                foreach (PortServer p in portServers.Values)
                {
                    p.DisconnectLaser(false);

                }
            }
            semThreadClose.Release();
        }

        /// <summary>
        /// Removes the entry by the server's port name and disposes the server, which disconnects
        /// its laser and unknown and closes its port. A null server is ignored. The list lock is
        /// taken before Dispose takes the server's portMonitor, keeping the lock order.
        /// </summary>
        public void RemovePortServer(PortServer srv)
        {
            lock (portServerLock)
            {
                if (srv == null)
                {
                    return;
                }
                portServers.Remove(srv.PortName);
                srv.Dispose();
            }
            
        }

        /// <summary>
        /// True only if the server on the laser's port currently holds a laser equal to it. A laser
        /// whose server was replaced or whose connection was dropped gives false.
        /// </summary>
        public bool ContainsLaser(Laser r)
        {
            if (r == null)
            {
                return false;
            }
            lock (portServerLock)
            {
                if (portServers.ContainsKey(r.GetPortName()) && r.Equals(portServers[r.GetPortName()].Laser))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same check as ContainsLaser, made against the server's unknown laser and found by the
        /// unknown's own port name.
        /// </summary>
        public bool ContainsUnkown(UnknownLaser r)
        {
            if (r == null)
            {
                return false;
            }
            lock (portServerLock)
            {
                if (portServers.ContainsKey(r.PortName) && r.Equals(portServers[r.PortName].Unkown))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends one entry per server under portServerLock, including null for each server with
        /// no connected laser. The caller's list is not cleared first.
        /// </summary>
        public void getLasers(List<Laser> tlist)
        {
            lock (portServerLock)
            {
                foreach (PortServer p in portServers.Values)
                {
                    tlist.Add(p.Laser);
                }
            }
        }

        /// <summary>
        /// Like getLasers, but appends each server's unknown laser, or null.
        /// </summary>
        public void getUnknowns(List<UnknownLaser> unkowns)
        {
            lock (portServerLock)
            {
                foreach (PortServer p in portServers.Values)
                {
                    unkowns.Add(p.Unkown);
                }
            }
        }

        /// <summary>
        /// Old deprecated route of identifying if a port is valid or not.
        /// Was not able to deal with unkown USB serial ports in a good
        /// manner.
        /// </summary>
        /// <returns></returns>
        private List<PortNameAndType> GetSerialPortNamesOld()
        {
            // Lists ports from SerialPort.GetPortNames and sorts out which are USB by matching WMI
            // Plug and Play entity names, restricted to one device class by ClassGuid, that show
            // the port in parentheses. It then brings portServers in line in the same way
            // GetSerialPortNames does.
            List<PortNameAndType> appList = new List<PortNameAndType>();
            List<string> uniqueSerialPorts = new List<string>();
            try
            {
                uniqueSerialPorts.AddRange(SerialPort.GetPortNames());

                if (PortSettings.GetIgnoredPorts().Count > 0)
                {

                    CustomPrints.OutputLogging("laserlist: ' " + PortSettings.GetIgnoredPorts().Count.ToString() + " ignored ports.",null);
                    foreach (string port in PortSettings.GetIgnoredPorts())
                    {
                        uniqueSerialPorts.Remove(port);
                    }
                }
                
                List<PortNameAndType> newSerialPorts = new List<PortNameAndType>();
                List<PortServer> unknownPorts = new List<PortServer>();
                Dictionary<string, PortNameAndType> validPortNameToAp = new Dictionary<string, PortNameAndType>();

                // The parentheses keep COM1 from matching a name that shows COM10. A port named by
                // two devices makes validPortNameToAp.Add throw, which lands in the catch and
                // returns the list built so far without updating any server.
                HashSet<string> uniquePorts = new HashSet<string>(uniqueSerialPorts);
                ManagementObjectSearcher mos = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_PnPEntity WHERE ClassGuid=\"{4d36e978-e325-11ce-bfc1-08002be10318}\"");
                foreach (ManagementObject device in mos.Get())
                {
                    string name = device.GetPropertyValue("Name").ToString();
                    
                    foreach (string port in uniquePorts)
                    {
                        
                        if (name.Contains("("+port+")"))
                        {
                            string description = device.GetPropertyValue("Description").ToString();
                            bool isUSB = description.Contains("obolt") || description.Contains("bner");
                           
                            PortNameAndType ap = new PortNameAndType(port, isUSB);
                            appList.Add(ap);
                            validPortNameToAp.Add(port, ap);
                            if (!portServers.ContainsKey(port))
                            {
                                newSerialPorts.Add(new PortNameAndType(port, isUSB));
                            }
                        }
                    }
                }

                lock (portServerLock)
                {
                    foreach (PortServer l in portServers.Values)
                    {
                        if (!validPortNameToAp.ContainsKey(l.PortName))
                        {
                            unknownPorts.Add(l);
                        }
                    }

                    foreach (PortNameAndType p in newSerialPorts)
                    {
                        if (!portServers.ContainsKey(p.PortName))
                        {
                            portServers.Add(p.PortName, new PortServer(this, p, LaserTypeResolver));
                        }
                    }
                    foreach (PortServer p in unknownPorts)
                    {
                        laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.PORT_REMOVED, "", p));
                        RemovePortServer(p);
                    }
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return appList;
            
        }

        /// <summary>
        /// Builds the list of present, non-ignored ports and brings portServers in line with it.
        /// New names get a server, and servers whose name is missing are announced with
        /// PORT_REMOVED and disposed. Example: COM3 and COM4 are present, COM4 is ignored, and
        /// servers exist on COM4 and COM5. The result is a new server on COM3, removal of COM4 and
        /// COM5, and a returned list holding only COM3. Any exception is shown, and the list built
        /// so far is returned.
        /// </summary>
        private List<PortNameAndType> GetSerialPortNames()
        {
            List<PortNameAndType> appList = new List<PortNameAndType>();
            
            try
            {
                // Keyed by port name. Ignored names are removed from this dictionary before the
                // ports are sorted out.
                Dictionary<string, ComPortManager.DeviceInfo> COMPorts = ComPortManager.GetAllCOMPorts();
                
                if (PortSettings.GetIgnoredPorts().Count > 0)
                {

                    CustomPrints.OutputLogging("laserlist: ' " + PortSettings.GetIgnoredPorts().Count.ToString() + " ignored ports.",null);
                    foreach (string port in PortSettings.GetIgnoredPorts())
                    {
                        COMPorts.Remove(port);
                    }
                }
                
                List<PortNameAndType> newSerialPorts = new List<PortNameAndType>();
                List<PortServer> unknownPorts = new List<PortServer>();
                Dictionary<string, PortNameAndType> validPortNameToAp = new Dictionary<string, PortNameAndType>();

                foreach (KeyValuePair<string, ComPortManager.DeviceInfo> device in COMPorts)
                {
                    string description = device.Value.bus_description;
                    string port = device.Key;
                    // The port counts as USB when its bus description contains either fixed
                    // substring. ScanPort keeps a USB port's baud rate instead of switching it.
                    bool isUSB = description.Contains("obolt") || description.Contains("bner");

                    PortNameAndType ap = new PortNameAndType(port, isUSB);
                    appList.Add(ap);
                    validPortNameToAp.Add(port, ap);
                    // This check runs without the lock only as a prefilter. The add below checks
                    // again under portServerLock, because the WMI event threads and the scan
                    // thread can run this method at the same time.
                    if (!portServers.ContainsKey(port))
                    {
                        newSerialPorts.Add(new PortNameAndType(port, isUSB));
                    }
                }


                lock (portServerLock)
                {
                    foreach (PortServer l in portServers.Values)
                    {
                        if (!validPortNameToAp.ContainsKey(l.PortName))
                        {
                            unknownPorts.Add(l);
                        }
                    }

                    foreach (PortNameAndType p in newSerialPorts)
                    {
                        if (!portServers.ContainsKey(p.PortName))
                        {
                            portServers.Add(p.PortName, new PortServer(this, p, LaserTypeResolver));
                        }
                    }
                    // Handlers receive PORT_REMOVED first and then any LASER_REMOVED or
                    // UNKNOWN_REMOVED that Dispose raises, so the server still holds its laser or
                    // unknown when PORT_REMOVED arrives.
                    foreach (PortServer p in unknownPorts)
                    {
                        laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.PORT_REMOVED, "", p));
                        RemovePortServer(p);
                    }
                }



            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return appList;

        }

        /// <summary>
        /// Returns the first run of three capital letters followed by digits. For example, 'USB
        /// Serial Device (COM12)' gives 'COM12' and 'xABCD7' gives 'BCD7'. When nothing matches,
        /// the result is empty.
        /// </summary>
        public static string filteredPortName(string comPortName)
        {
           return  System.Text.RegularExpressions.Regex.Match(comPortName, @"[A-Z]{3}[0-9]{1,}").ToString();
            
        }

        /// <summary>
        /// Reads serialPorts once into a local, so a concurrent relisting cannot swap the list
        /// mid-loop. Returns an empty list before the first listing or when no port is present.
        /// </summary>
        public List<string> getLastKnownAvailiblePorts()
        {
            List<string> availiblePorts = new List<string>();
            List<PortNameAndType> uniqueSerialPorts = serialPorts;
            if (uniqueSerialPorts != null && uniqueSerialPorts.Count > 0)
            {
                foreach (PortNameAndType p in uniqueSerialPorts)
                {
                    availiblePorts.Add(p.PortName);
                }
            }
            return availiblePorts;
        }

        /// <summary>
        /// Looks up the server by the unknown's port and asks it to connect the unknown as the
        /// chosen type; the outcome is only logged. portServerLock stays held through the serial
        /// connect, which can last over 3 s, so list queries wait meanwhile.
        /// </summary>
        internal void connectUnknownAs(UnknownLaser unknownItem, LaserType p)
        {
            lock (portServerLock)
            {
                if (portServers.ContainsKey(unknownItem.PortName))
                {
                    if (portServers[unknownItem.PortName].ConnectUnkownAsLaser(p))
                    {
                        CustomPrints.OutputLogging("Removed unknown on port " + unknownItem.PortName,null);
                        return;
                    }
                    CustomPrints.OutputLogging("Failed to connect unknown laser",null);
                }
                else
                {
                    CustomPrints.OutputLogging("Failed to connect unknown laser",null);
                }
            }
        }

        /// <summary>
        /// Connects a laser of the given type on a listed port at the given baud, such as '19200'.
        /// The baud is read with int.Parse, so text that is not a number throws FormatException
        /// before the port is touched. Returns false for a null type or port, an unlisted port or a
        /// failed connect.
        /// </summary>
        internal bool connectLaserOnPort(LaserType laserType, string baud, string port)
        {
            if (laserType == null || port == null)
            {
                return false;
            }
            lock (portServerLock)
            {
                if (portServers.ContainsKey(port))
                {
                    PortServer serv = portServers[port];
                    // Set before ConnectLaser because that method opens the port at BaudRate and
                    // copies the rate to the new laser.
                    serv.BaudRate = int.Parse(baud);
                    if (serv.ConnectLaser(laserType))
                    {
                        return true;
                    }
                }
            }
            CustomPrints.OutputLogging("Failed to find matching port. No laser added.",null);
            return false;
        }

        /// <summary>
        /// Passing true keeps a laser that still answers with its serial number as an unknown, so a
        /// later type choice can reconnect it.
        /// </summary>
        public void disconnectLaser(Laser l)
        {
            lock (portServerLock)
            {
                if (portServers.ContainsKey(l.GetPortName()))
                {
                    portServers[l.GetPortName()].DisconnectLaser(true);
                }
            }
        }

        /// <summary>
        /// Logs where a closed-port event came from and wakes the scan loop for an immediate pass.
        /// </summary>
        private void HandleLaserEvent(object sender, SerialPortClosed e)
        {
            var stackTrace = new StackTrace();
            CustomPrints.OutputLogging("laserlist: Got laser serial port closed event", null);
            CustomPrints.OutputLogging(stackTrace.ToString(), null);
            semScan.Release();
        }

        /// <summary>
        /// Runs on a WMI thread for each new USB controller device. It logs the device's
        /// properties, relists the ports so new servers exist, and wakes the scan loop to probe
        /// them without waiting out 2000 ms.
        /// </summary>
        private void DeviceInsertedEvent(object sender, EventArrivedEventArgs e)
        {
            foreach (PropertyData pd in ((ManagementBaseObject)e.NewEvent["TargetInstance"]).Properties)
            {
                CustomPrints.OutputLogging(pd.Name + " = " + pd.Value,null);
            }
            serialPorts = GetSerialPortNames();
            semScan.Release();
        }

        /// <summary>
        /// Works like DeviceInsertedEvent for removed devices; the relisting disposes servers whose
        /// port has gone.
        /// </summary>
        private void DeviceRemovedEvent(object sender, EventArrivedEventArgs e)
        {
            foreach (PropertyData pd in ((ManagementBaseObject)e.NewEvent["TargetInstance"]).Properties)
            {
                CustomPrints.OutputLogging(pd.Name + " = " + pd.Value, null);
            }
            serialPorts = GetSerialPortNames();

            semScan.Release();
        }

        /* START OF PORTNAMEANDTYPE CLASS */

        public class PortNameAndType
        {
            public string PortName
            {
                get;
                set;
            }

            public bool IsUSB
            {
                get;
                set;
            }

            public PortNameAndType(string p, bool u)
            {
                PortName = p;
                IsUSB = u;
            }
        }

        /* START OF PORTSERVER CLASS */

        public class PortServer : PortNameAndType
        {
            /// <summary>
            /// One handler serves the server's whole life. It is opened and closed per probe or
            /// connect, shared with the laser through SetupWith, and set to null only by Dispose,
            /// which ScanPort treats as the sign to drop the server.
            /// </summary>
            SerialHandler serialHandler;

            /// <summary>
            /// This field and unkownLaser are written only while portMonitor is held. The Laser and
            /// Unkown getters take the same monitor for reads from other threads.
            /// </summary>
            Laser connectedLaser;

            UnknownLaser unkownLaser;

            /// <summary>
            /// The owning list, used to raise its event, release its semScan, reach its type
            /// resolver and remove this server.
            /// </summary>
            LaserList list;

            /// <summary>
            /// Serial-number replies of lasers whose types resolved to nothing. The unsupported
            /// message is shown once per reply, and later scans that get the same reply only raise
            /// PORT_REMOVED.
            /// </summary>
            HashSet<string> identifiedUnsupportedLasers = new HashSet<string>();

            /// <summary>
            /// Serialises probes, connects and disconnects on this port. Monitor locks are
            /// reentrant, so ConnectUnkownAsLaser, ScanPort and Dispose can call ConnectLaser and
            /// DisconnectLaser while already holding it.
            /// </summary>
            object portMonitor;

            /// <summary>
            /// Starts at 115200. ScanPort may switch a non-USB port to 19200, and DisconnectLaser
            /// copies back the laser's rate so later probes use it.
            /// </summary>
            public int BaudRate { get; set; } = 115200;

            private LaserTypeResolver _laserTypeResolver;
            
            /// <summary>
            /// Unlike the other constructor, this one opens the serial port at once at the default
            /// 115200, so the port is held from construction.
            /// </summary>
            public PortServer(LaserList l, string p, bool u, LaserTypeResolver laserTypeResolver)
                : base(p, u)
            {
                portMonitor = new object();
                list = l;
                serialHandler = new SerialHandler();
                serialHandler.SerialPortClosed += PortClosedEvent;
                serialHandler.OpenSerialPort(PortName, BaudRate);
                _laserTypeResolver = laserTypeResolver;
            }

            /// <summary>
            /// Used by the port listing. The port stays closed until ScanPort or ConnectLaser opens
            /// it.
            /// </summary>
            public PortServer(LaserList l, PortNameAndType p, LaserTypeResolver laserTypeResolver)
                : base(p.PortName, p.IsUSB)
            {
                portMonitor = new object();
                list = l;
                serialHandler = new SerialHandler();
                serialHandler.SerialPortClosed += PortClosedEvent;
                _laserTypeResolver = laserTypeResolver;
            }

             /// <summary>
             /// Read under portMonitor, so a caller waits while a probe or connect on this port is
             /// running.
             /// </summary>
             public Laser Laser
            {
                get
                {
                    lock (portMonitor)
                    {
                        return connectedLaser;
                    }
                }
            }

            /// <summary>
            /// Read under portMonitor like Laser; it is null when no unknown awaits a type choice.
            /// </summary>
            public UnknownLaser Unkown
            {
                get
                {
                    lock (portMonitor)
                    {
                        return unkownLaser;
                    }
                }
            }

            /// <summary>
            /// Logs the call stack of the closing and releases the list's semScan, so the scan loop
            /// checks this port at once.
            /// </summary>
            private void PortClosedEvent(object sender, SerialPortClosed e)
            {
                var stackTrace = new StackTrace();
                CustomPrints.OutputLogging("laserlist: Got laser serial port closed event", null);
                CustomPrints.OutputLogging(stackTrace.ToString(), null);
                list.semScan.Release();
            }

            /// <summary>
            /// Turns the waiting unknown into a laser of the chosen type. If ConnectLaser fails,
            /// UNKNOWN_ADDED is raised again, so the unknown stays and listeners end where they
            /// started. Only success clears it. With no unknown, it returns false and raises no
            /// events.
            /// </summary>
            public bool ConnectUnkownAsLaser(LaserType l)
            {
                CustomPrints.OutputLogging("'ConnectUnkownAsLaser portserver'", null);
                lock (portMonitor)
                {
                    if (unkownLaser == null)
                    {
                        return false;
                    }
                    // Recorded on the unknown before the attempt and left there if the attempt
                    // fails.
                    unkownLaser.LastType = l;
                    // Raised while the unknown is still set and before LASER_ADDED, so its panel
                    // leaves before the laser's panel is shown.
                    list.laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.UNKNOWN_REMOVED, "", this));

                    if (!ConnectLaser(unkownLaser.LastType))
                    {
                        // The laser could not be added as a laser
                        list.laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.UNKNOWN_ADDED, "", this));
                        return false;
                    }
                    unkownLaser = null;
                }
                
                return true;
            }

            /// <summary>
            /// Opens the port, builds a laser of the type over this server's serial handler and
            /// connects it. The laser is accepted only if its message queue drains within about 3 s
            /// and it reports connected 100 ms later. Returns false if a laser is already
            /// connected, no model exists for the type, or either check fails. LASER_ADDED is
            /// raised after the monitor is released.
            /// </summary>
            public bool ConnectLaser(LaserType laserType)
            {
                CustomPrints.OutputLogging("'ConnectLaser portserver'", null);
                int startTime;
                startTime = Environment.TickCount;
                try
                {
                    lock (portMonitor)
                    {
                        if (connectedLaser != null)
                        {
                            return false;
                        }

                        Laser result;

                            
                        serialHandler.OpenSerialPort(PortName, BaudRate);

                        result = CreateNewLaser(laserType, PortName);


                        if (result == null)
                        {
                            return false;
                        }

                        result.IsUSB = IsUSB;
                        result.BaudRate = BaudRate;
                        result.Connect();
                        CustomPrints.OutputLogging("Added laser on port " + result.GetPortName(),result);

                        // Polls every 10 ms. The counter passes 3000 on the 301st sleep, so a
                        // queue still busy after about 3.01 s fails the connect.
                        int counter = 0;
                        while (!result.IsMessageQueueEmpty())
                        {
                            Thread.Sleep(10);
                            counter += 10;
                            if (counter > 3000)
                            {
                                // The laser has not responded within 3 seconds. We will assume
                                // that it is dead or stuck with corrupt settings.
                                return false;
                            }
                        }
                        Thread.Sleep(100);
                        if (!result.IsConnected())
                        {
                            return false;
                        }

                        // Assigned only after both checks, so a failed attempt leaves
                        // connectedLaser null and the finally block closes the port.
                        connectedLaser = result;
                    }
                    
                    list.laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.LASER_ADDED, "", this));
                    CustomPrints.OutputLogging("Added laser" + (Environment.TickCount - startTime).ToString(),null);
                    return true;
                }
                finally
                {
                    
                    // Closes the port on every path that ends without a connected laser, including
                    // exceptions. When a laser was already connected, the port is left open for
                    // that laser.
                    if (connectedLaser == null && serialHandler.IsSerialPortOpen)
                    {
                        serialHandler.CloseSerialPort();
                    }
                    
                }
            }

            /// <summary>
            /// Disconnects the unkown laser and notifies the list if one was present.
            /// </summary>
            public void DisconnectUnknown()
            {
                // Takes no lock itself; Dispose and ScanPort call it while holding portMonitor.
                CustomPrints.OutputLogging("'DisconnectUnknown portserver'", null);
                if (unkownLaser != null)
                {
                    list.laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.UNKNOWN_REMOVED, "", this));
                }
                unkownLaser = null;
            }

            

            /// <summary>
            /// Safe to call even if no laser is initialized.
            /// 
            /// If the laser can respond to serial commands, then add it as a valid unknown. This so
            /// the next time it is identified, it is immidiately connected as the correct type again.
            /// 
            /// Do this on it since it may have been disconnected
            /// temporarily for a firmware update or to change port speed setting.
            /// </summary>
            public void DisconnectLaser(bool addUnkown)
            {
                // Reads and clears connectedLaser under portMonitor. The serial number is asked
                // while the port is still open, so an unknown is kept only if the same laser still
                // answers. A laser that answers with another number is dropped without an unknown.
                CustomPrints.OutputLogging("'DisconnectLaser portserver'", null);
                lock (portMonitor)
                {
                    if (connectedLaser != null)
                    {
                        string serialNum = AskForSerialNumber();
                        
                        // With addUnkown false, which is used on shutdown, in Dispose and after a
                        // failed scan, the laser is never kept as an unknown.
                        if (addUnkown && connectedLaser.SerialNumber.Equals(serialNum))
                        {
                            string modelNumber = AskForModelNumber();
                            // Types are resolved again from the laser's firmware version and the
                            // model number read now, and these become the choices the unknown
                            // offers.
                            List<LaserType> types = _laserTypeResolver.ResolveTypes(connectedLaser.FirmwareVersion,modelNumber);
                            // A laser added by hand may match no rule: it is then offered as its own type.
                            if (types.Count == 0) types.Add(connectedLaser.Type);
                            UnknownLaser newUnkown = new UnknownLaser(connectedLaser.GetPortName(), connectedLaser.SerialNumber,types);
                            newUnkown.IsUSB = IsUSB;
                            unkownLaser = newUnkown;
                        }
                        // Keeps the rate the laser used, so the next probe of this port opens at
                        // that rate instead of the default.
                        BaudRate = connectedLaser.BaudRate;
                        connectedLaser.Disconnect();
                        list.laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.LASER_REMOVED, "", this));

                        connectedLaser = null;
                    }
                }
                // Checked outside the lock, and also true for an unknown that existed before this
                // call, so UNKNOWN_ADDED can be raised for that unknown again.
                if (unkownLaser != null)
                {
                    list.laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.UNKNOWN_ADDED, "", this));
                }
            }

            /// <summary>
            /// Returns the serial-number reply, with a timeout argument of 1000 for each command,
            /// or an empty string when the port is closed. Callers compare the reply with stored
            /// serial numbers to tell whether the same laser is still on the port.
            /// </summary>
            private string AskForSerialNumber()
            {

                string serialNum = "";
                if (serialHandler.IsSerialPortOpen)
                {
                    serialNum = serialHandler.SendCommandAndWaitForResponse("sn?", 1000);
                    // Lasers that don't support 'sn?' are asked with 'gsn?' instead.
                    
                    if (serialNum.ToUpper().Contains("ERROR"))
                    {
                        // Any casing of ERROR in the first reply triggers this query, and its
                        // reply is returned as it is.
                        serialNum = serialHandler.SendCommandAndWaitForResponse("gsn?", 1000);
                    }
                    
                }
                return serialNum;
            }

            /// <summary>
            /// Returns the model-number reply, with a timeout argument of 1000, or an empty string
            /// on a closed port; DisconnectLaser passes it to the type resolver.
            /// </summary>
            private string AskForModelNumber()
            {

                string modelNumber = "";
                if (serialHandler.IsSerialPortOpen)
                {
                    modelNumber = serialHandler.SendCommandAndWaitForResponse("glm?", 1000);
                    
                }
                return modelNumber;
            }
            

            
            /// <summary>
            /// Tears the server down in order: the laser is disconnected without becoming an
            /// unknown, the unknown is removed, the port is closed, and the handler is disposed and
            /// set to null. The null handler makes later ScanPort calls return early and remove the
            /// server from the list. If the handler's Dispose throws, the error is dropped and the
            /// handler stays set.
            /// </summary>
            public void Dispose()
            {
                CustomPrints.OutputLogging("'Dispose portserver'", null);
                lock (portMonitor)
                {
                    DisconnectLaser(false);
                    DisconnectUnknown();
                    if (serialHandler != null)
                    {
                        if (serialHandler.IsSerialPortOpen)
                        {
                            serialHandler.CloseSerialPort();
                        }
                        try
                        {
                            serialHandler.Dispose();
                            serialHandler = null;
                        }
                        catch
                        { }
                    }
                }
            }

            /// <summary>
            /// Probes this port once, choosing the check by state. A connected laser is checked by
            /// its serial number. An unknown is checked the same way, with the port opened only for
            /// the query. An empty server is identified from scratch. With wait true the call
            /// blocks for portMonitor; with false it returns at once when another thread holds the
            /// monitor.
            /// </summary>
            public void ScanPort(bool wait)
            {
                if (wait)
                {
                    Monitor.Enter(portMonitor);
                }
                else
                {
                    if (!Monitor.TryEnter(portMonitor))
                    {
                        return;
                    }
                }

                try
                {
                    if (serialHandler == null)
                    {
                        return;
                    }
                    if (connectedLaser != null) // The port server has successfully identified and connected a laser on this port.
                    {
                        // A reply other than the stored serial number means the laser is gone or
                        // replaced. The server itself stays in portServers for later passes.
                        if (!AskForSerialNumber().Equals(connectedLaser.SerialNumber))
                        {
                            // If the port server cannot have a connected laser on the port for some reason, then remove the laser.
                            DisconnectLaser(false);
                            list.laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.PORT_REMOVED, "", this));
                            return;
                        }
                    }
                    else if (unkownLaser != null) // The port server has an unkown on the port. The port must be scanned to see if it has become valid.
                    {
                        // The port is opened only for this query and closed at once, because no
                        // laser object owns it while only an unknown is known.
                        serialHandler.OpenSerialPort(PortName, BaudRate);
                        string sn = AskForSerialNumber();
                        serialHandler.CloseSerialPort();
                        // This is a special case. Not sure if this is right, but we'll give it a spin.
                        // If this fails, then we can see if any port server contains it, since we can't directly
                        // access the laser itself unless it is connected.
                        if (unkownLaser.SerialNumber.Equals(sn) == false)
                        {
                            // The serial number belongs to another unkown. This port server has no valid laser on it.
                            // Dispose.
                            DisconnectUnknown();
                            list.laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.PORT_REMOVED, "", this));
                            return;
                        }
                    }
                    else // A new port. Identify or create an unknown.
                    {
                        // Identification starts here: the port must answer '?' with a reply
                        // containing 'ok' in any case, within a short timeout argument of 100.
                        serialHandler.OpenSerialPort(PortName, BaudRate);
                        string okResponse = serialHandler.SendCommandAndWaitForResponse("?", 100);
                        if (okResponse.ToLower().Contains("ok") == false)
                        {
                            serialHandler.CloseSerialPort();
                            // Non-USB ports retry once at the other rate: 115200 becomes 19200,
                            // and any other rate becomes 115200, so a port at 19200 is retried at
                            // 115200. USB ports retry at the same rate. If the retry also fails,
                            // the old rate is restored and the next pass starts from it.
                            int oldBaud = BaudRate;
                            if (!IsUSB)
                            {
                                if (BaudRate == 115200)
                                    BaudRate = 19200;
                                else
                                    BaudRate = 115200;
                            }
                            serialHandler.OpenSerialPort(PortName, BaudRate);
                            okResponse = serialHandler.SendCommandAndWaitForResponse("?", 100);

                            if (okResponse.ToLower().Contains("ok") == false)
                            {
                                BaudRate = oldBaud;
                                return;
                            }
                        }
                        // The reply identifies the laser for the unsupported check and becomes the
                        // unknown's serial number. The 150 ms pauses space out the queries that
                        // follow.
                        string response = AskForSerialNumber();
                        Thread.Sleep(150);

                        if (identifiedUnsupportedLasers.Contains(response))
                        {
                            // This is an unsupported laser that was already identified, don't go through the identification
                            // process again. User has already been prompted.
                            list.laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.PORT_REMOVED, "", this));
                            return;
                        }

                        CustomPrints.OutputLogging("laserlist: Checking " + PortName + ", is it a laser?",null);
                        string firmwareResponse;
                        firmwareResponse = serialHandler.SendCommandAndWaitForResponse("gfv?", 100);


                        // No firmware reply means no laser answered. The server stays empty and is
                        // probed again on the next pass.
                        if (string.IsNullOrEmpty(firmwareResponse))
                        {
                            return;
                        }
                        list.laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.LASER_SCAN_MESSAGE, "Response on " + PortName, this));

                        string headDriverVersion = serialHandler.SendCommandAndWaitForResponse("gfvlas?", 1000);
                        Thread.Sleep(150);
                        string modelNumber = serialHandler.SendCommandAndWaitForResponse("glm?", 1000);
                        Thread.Sleep(150);
                        
                        // The head driver version is only logged, and an error reply is shown as
                        // N/A.
                        if (headDriverVersion.ToUpper().Contains("ERROR"))
                        {
                            headDriverVersion = "N/A";
                        }
                        if (modelNumber.Contains("YY"))
                        {
                            CustomPrints.Warning("Laser model number not set! This may result in failure to properly identify " + "the laser model.");
                        }

                        List<LaserType> types = new List<LaserType>();
                        CustomPrints.OutputLogging("Head driver version: "+headDriverVersion+ " Model number: "+modelNumber+ " Laser serial number: "+response,null);
                        // The firmware reply and the model number feed the resolver, and the
                        // number of matching types decides the outcome. One type connects
                        // directly, several create an unknown offering them all, and none marks
                        // the laser unsupported.
                        types = list.LaserTypeResolver.ResolveTypes(firmwareResponse,modelNumber);
                        list.laserListUpdated.Invoke(null,new LaserListUpdated(LaserListUpdated.StatusId.LASER_SCAN_MESSAGE, "Found laser on " + PortName, this));
                        if (types.Count == 1)
                        {
                            // A failed connect leaves the server empty, so the next pass
                            // identifies the port again.
                            ConnectLaser(types[0]);
                        }
                        else if (types.Count > 1)
                        {
                            // The unknown keeps the serial reply, so later passes can check that
                            // the same laser is still on the port.
                            unkownLaser = new UnknownLaser(PortName, response);
                            foreach (LaserType t in types)
                            {
                                unkownLaser.Recommend(t);
                            }
                            unkownLaser.IsUSB = IsUSB;
                            CustomPrints.OutputLogging("Added unknown on port " + unkownLaser.PortName,null);
                            list.laserListUpdated.Invoke(null, new LaserListUpdated(LaserListUpdated.StatusId.UNKNOWN_ADDED, "", this));
                        }
                        else
                        {
                            // The message box appears once per serial reply for this server's
                            // lifetime. The box is modal, so it holds the scan thread until it is
                            // closed.
                            if (!identifiedUnsupportedLasers.Contains(response))
                            {
                                MessageBox.Show("The laser with serial number '" + response + "' is not supported by this version of Synotia Monitor.");
                                identifiedUnsupportedLasers.Add(response);
                            }
                        }
                    }
                }
                finally
                {
                    if (connectedLaser == null && serialHandler != null && serialHandler.IsSerialPortOpen)
                    {
                        serialHandler.CloseSerialPort();
                    }
                    Monitor.Exit(portMonitor);
                    // serialHandler is null only after Dispose. The removal runs after
                    // Monitor.Exit, so RemovePortServer takes portServerLock while this thread no
                    // longer holds portMonitor, keeping the list's lock order.
                    if (serialHandler == null)
                    {
                        list.RemovePortServer(this);
                    }
                }
                
            }

            private Laser CreateNewLaser(LaserType p)
            {
                return CreateNewLaser(p, "");
            }
            
            /// <summary>
            /// Create a new laser object of the given laser type
            /// </summary>
            private Laser CreateNewLaser(LaserType laserType, string portName)
            {
                if (laserType == null)
                {
                    return null;
                }

                Laser result;
                try
                {
                    result = Registry.Instance.MvcFactory.CreateLaserModelObject(laserType);
                }
                catch (Exception)
                {
                    // No model class for this platform and head (e.g. chosen by hand): ConnectLaser fails.
                    return null;
                }

                // Binds the laser to this server's serial handler. The laser then talks over the
                // port ConnectLaser has just opened, and the server can still query that port in
                // DisconnectLaser and ScanPort.
                result.SetupWith(serialHandler);
                
                return result;
            }
        }
    }
}
