/*
 * Shows a laser's fault state as text in a read-only box: red for faults, green with "System OK!"
 * otherwise. SetupWith attaches the laser. It also loads the level-2 message list, and the
 * property names those messages depend on, from the message container built when the field is
 * initialized. Laser update events, moved onto the UI thread, and the Clear Fault button both end
 * in messageUpdate. LysaLaser and Compact05Laser report one fault object directly, while every
 * other laser is checked against the level-2 message rules.
 */
namespace belvoRix.GUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using belvoRix.Logic;
    using belvoRix.Logic.Lasers;
    using belvoRix.Logic.Lasers.Support;
	
    public partial class FaultStatusControl : UserControl
    {
        #region Constructors

        public FaultStatusControl() : base()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Must run before messageUpdate handles any laser other than the two special types,
        /// because it fills sortedLevel2Messages and propNamesForLevel2. A null laser skips the
        /// subscription but still loads both lists.
        /// </summary>
        public void SetupWith(Laser l)
        {
            this.laser = l;
            if (this.laser != null)
            {
                this.laser.LaserUpdatedEvent += this.UpdateGui;
            }
            this.sortedLevel2Messages = this.mhc.GetMessagesSortedLevelAndPrio(2);
            this.propNamesForLevel2 = this.mhc.GetNeededPropsForLevel(2);
        }
        #endregion
		
		#region Internal Methods

        private void messageUpdate()
        {
            tbFaultStatus.Clear();
            if ((this.laser is LysaLaser) || (this.laser is Compact05Laser))
            {
                    if (this.laser.Fault.IsFault)
                    {
                        this.tbFaultStatus.ForeColor = Color.Red;
                        // Underscores become spaces and the first character is upper-cased, so a
                        // name like "a_b" is shown as "A b".
                        string faultString = this.laser.Fault.FullName.Replace('_', ' ');
                        faultString = char.ToUpper(faultString[0]) + faultString.Substring(1);
                        this.tbFaultStatus.Text = faultString;
                    }
                    else
                    {
                        this.tbFaultStatus.ForeColor = Color.Green;
                        this.tbFaultStatus.Text = "System OK!";
                    }
                    // Returning here keeps these two laser types away from the level-2 message
                    // check below.
                    return;                            
            }
            // The copied values line up with propNamesForLevel2, and both are passed together so
            // the container can test each level-2 message against the current readings.
            List<object> PropsTocompare = this.laser.GetCopyOfProps(this.propNamesForLevel2);
            if (this.mhc.GetValidMessages(this.sortedLevel2Messages, this.propNamesForLevel2, PropsTocompare).Count > 0)
            {
                this.tbFaultStatus.ForeColor = Color.Red;
                foreach (var message in this.mhc.GetValidMessages(this.sortedLevel2Messages, this.propNamesForLevel2, PropsTocompare))
                {
                    tbFaultStatus.AppendLine(message.Message);
                }
            }
            else
            {
                this.tbFaultStatus.Text = "System OK!";
                this.tbFaultStatus.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// Events may arrive on a non-UI thread, so BeginInvoke queues this same handler on the UI
        /// thread without blocking the sender.
        /// </summary>
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (this.InvokeRequired)
            {
                UpdateSerialData mc = new UpdateSerialData(this.UpdateGui);
                this.BeginInvoke(mc, new object[] { sender, e });
                return;
            }

            if (this.Parent == null)
            {
                return; /* Control has probably disappeared */
            }

            // Only these three command responses refresh the text; any other command id leaves it
            // unchanged.
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.ClearFault:
                    this.messageUpdate();
                    break;
                case CommandId.GetOperatingFault:
                    this.messageUpdate();
                    break;
                case CommandId.ReadAll:
                    this.messageUpdate();
                    break;
            }
        }

        /// <summary>
        /// Refreshes right after requesting the clear; UpdateGui refreshes once more if a
        /// ClearFault response is raised.
        /// </summary>
        private void btnClearFault_Click(object sender, EventArgs e)
        {
            this.laser.ClearFault();
            this.messageUpdate();
        }

        protected void unsubscribeToEvents()
        {
            if (this.laser != null)
            {
                this.laser.LaserUpdatedEvent -= this.UpdateGui;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, so a laser that outlives this control stops
            // calling into it.
            this.unsubscribeToEvents();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
