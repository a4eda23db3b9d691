using System.Windows.Forms;

namespace belvoRix.Lysa.ViewController {
    /// <summary>
    /// Pairs the full fault text with its shortened form.
    /// </summary>
    struct FaultText {
        public string full;     // Full Fault Text
        public string shorthand; // Shortened Fault Text
    }
}
