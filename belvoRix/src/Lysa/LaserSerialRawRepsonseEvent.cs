/*
 * Wraps a single response string as event data; the value is set once in the constructor and
 * exposed only through a read-only property.
 */
using System;
using System.Management;
using System.IO.Ports;
using System.Windows.Forms;
using belvoRix.Lysa.ViewController;

namespace belvoRix.Lysa {
    public class LaserSerialRawRepsonseEvent : EventArgs {
        private string _response;

        public LaserSerialRawRepsonseEvent(string s) {
            _response = s;
        }
        public string Response {
            get {
                return _response;
            }
        }
    }
}
