/*
 * Lets the user move serial port names between two drop-down lists. One list holds the ports the
 * laser list last reported as available, minus any ignored ones. The other holds the ignored ports
 * kept in the port settings file. Excluding a port first checks whether a connected laser uses it
 * and asks for confirmation, while including a port removes its entry from the settings. Both
 * lists are rebuilt from the shared LaserList and PortSettingsFile on load and whenever a
 * drop-down is clicked, and a user close only hides the form so it can be shown again.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using belvoRix.GUIUtils;
using belvoRix.Logic;
using belvoRix.Logic.Lasers;

#endregion

namespace belvoRix.GUI
{
    // In this form serial ports can be excluded from or included in the laser search.
    //Ports will only be available if a Laser is connected to it.
    public class PortSettingsAdvanced : CustomForm
    {
        #region Fields

        /// <summary>
        /// Supplies both the last known available ports and the connected lasers; it is read here
        /// and never replaced.
        /// </summary>
        private readonly LaserList List;
        /// <summary>
        /// Every read and write of ignored ports goes through this object; the form keeps no copy
        /// of the list, so each refresh reflects the stored state.
        /// </summary>
        private readonly PortSettingsFile PortSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Both references are stored as given and nothing is fetched here, so the drop-downs stay
        /// empty until Load or a click fills them.
        /// </summary>
        public PortSettingsAdvanced(LaserList list, PortSettingsFile portSettings)
        {
            // InitializeComponent creates the combo boxes; before it runs they are null, which is
            // what the null checks in the update methods guard against.
            InitializeComponent();
            List = list;
            PortSettings = portSettings;
        }

        #endregion

        #region Methods

        // Method prints the last known available ports that are not excluded to the form
        public void UpdateAvailiblePorts()
        {
            // This method is public, so the null check skips the refresh when the combo box has
            // not been created yet.
            if (addPortIgnoreList != null)
            {
                addPortIgnoreList.Items.Clear();
                // BeginUpdate stops the combo box from repainting for each Add until EndUpdate is
                // called.
                addPortIgnoreList.BeginUpdate();

                // Except also drops duplicates, so available {COM1, COM3, COM3} with ignored
                // {COM3} shows only COM1.
                foreach (string portName in List.getLastKnownAvailiblePorts().Except(PortSettings.GetIgnoredPorts()).ToList())
                {
                    addPortIgnoreList.Items.Add(portName);
                }
                addPortIgnoreList.EndUpdate();
            }
        }


        // Method prints the ignore list to the form
        private void UpdateIgnoreList()
        {
            // The ignore list is read before the null check, so it is fetched even when there is
            // no combo box to fill.
            var ignorePortList = PortSettings.GetIgnoredPorts();

            if (portIgnoreList != null)
            {
                portIgnoreList.Items.Clear();
                // The same BeginUpdate and EndUpdate pair batches the redraw for the excluded
                // list.
                portIgnoreList.BeginUpdate();

                foreach (string ignorePort in ignorePortList)
                {

                    portIgnoreList.Items.Add(ignorePort);
                }
                portIgnoreList.EndUpdate();
            }
        }


        // Method to hide the port settings window
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Hiding rather than closing keeps this instance and its two references for the next
            // Show.
            Hide();
        }



        // Method to exclude a laser port
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // With nothing selected, for example when the list is empty, the click does nothing.
            if (addPortIgnoreList.SelectedItem != null)
            {
                var activePort = false;
                var diconnectActivePort = false;
                var port = addPortIgnoreList.SelectedItem.ToString();
                List<Laser> activeLasersList = new List<Laser>();
                // The new list is passed in and then read, so it is filled by this call and starts
                // empty on every click.
                List.getLasers(activeLasersList);

                foreach (var laser in activeLasersList)
                {
                    // Null entries are skipped, and a match needs the exact same port name string.
                    if (laser != null && string.Equals(laser.GetPortName(), port))
                    {
                        activePort = true;
                        // One matching laser is enough to require the warning, so the search stops
                        // at the first one.
                        break;
                    }
                }

                if (activePort)
                {
                    // Returns true only for OK, so Cancel or closing the box leaves the port
                    // included.
                    diconnectActivePort = DisplayWarningDialogue("The laser on " + port + " will be disconnected.\nPress OK to continue.");
                }      
                
                // The port is excluded either when the user confirmed or when no active laser uses
                // it.
                if (diconnectActivePort || !activePort)
                {
                    AddPortToIgnoreList(port);
                    // Refreshing removes the port that was just excluded from the selectable list.
                    UpdateAvailiblePorts();
                }
           }
        }

        // Method to include an excluded laser port again
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // With nothing selected the click does nothing and the settings stay unchanged.
            if (portIgnoreList.SelectedItem != null)
            {

                string port = portIgnoreList.SelectedItem.ToString();
                // Removal uses the displayed text, which is the port name exactly as it came from
                // the settings.
                RemovePortFromIgnoreList(port);
                // Refreshing removes the port that was just included from the excluded list.
                UpdateIgnoreList();

            }
        }

        // Method runs when select input box is clicked
        private void addPortIgnoreList_Click(object sender, EventArgs e)
        {
            // The list is rebuilt on every click, so it shows the current state rather than the
            // state when the form loaded.
            UpdateAvailiblePorts();
        }


        // Method runs when select input box is clicked
        private void portIgnoreList_Click(object sender, EventArgs e)
        {
            UpdateIgnoreList();
        }



        // Method runs when form is loaded
        private void PortSettingsAdvanced_Load(object sender, EventArgs e)
        {
            // Filling both lists on load makes the form open showing the current state rather than
            // empty drop-downs.
            UpdateAvailiblePorts();
            UpdateIgnoreList();
        }


        // Method runs on form closing
        private void PortSettingsAdvanced_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This is logged for every closing event, including the user closes that are cancelled
            // below.
            CustomPrints.OutputLogging("PortSettingsAdvanced: Exit Advanced Port Settings.");
            // Only a user close is cancelled, so the form is hidden and can be shown again; other
            // close reasons let it close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }

            // Hide runs for every close reason; when the close is not cancelled, the form still
            // closes afterwards.
            Hide();
        }


        /// <summary>
        /// Checks for a duplicate before writing, so this method never adds a name that is already
        /// present.
        /// </summary>
        private void AddPortToIgnoreList(string port)
        {
            // The == comparison is ordinal and case-sensitive, so "COM3" and "com3" count as
            // different ports.
            foreach (string ignorePort in PortSettings.GetIgnoredPorts())
            {
                if (port == ignorePort)
                {
                    string message = port + " is already in the ignore list.";
                    CustomPrints.OutputLogging(message);
                    // The message tells the user why nothing changed, and the return leaves the
                    // settings untouched.
                    MessageBox.Show(message, "Port Settings", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // This is reached only when the port is not already in the ignore list.
            PortSettings.AddPortToXml(port);

            CustomPrints.OutputLogging("PortSettingsAdvanced: Added " + port + " to exclude list.");
        }


        /// <summary>
        /// A port that is not in the ignore list leaves the settings unchanged and logs nothing.
        /// </summary>
        private void RemovePortFromIgnoreList(string port)
        {
            // An empty list would skip the loop anyway, so this check only avoids starting it.
            if (PortSettings.GetIgnoredPorts().Count > 0)
            {
                foreach (string ignorePort in PortSettings.GetIgnoredPorts())
                {
                    if (ignorePort == port)
                    {
                        // Only the first matching entry is removed, because the loop stops right
                        // after it.
                        PortSettings.RemovePortFromXml(ignorePort);
                        CustomPrints.OutputLogging("PortSettingsAdvanced: Removed " + port + " from exclude list.");
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Blocks until the user answers; it is called only from buttonAdd_Click, before a port
        /// used by a connected laser is excluded.
        /// </summary>
        private bool DisplayWarningDialogue(string text)
        {
            // Closing the box without a button returns Cancel, which counts as false.
            if (MessageBox.Show(text, "Port Settings", MessageBoxButtons.OKCancel,
                               MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        #endregion


        #region Dispose

        // Standard Dispose method
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent assigns a new Container to components, so after construction it
            // is disposed here along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Stuff

        //Set up form designer...
        private System.ComponentModel.IContainer components= null;

        private CustomComboBox addPortIgnoreList;
        private CButtonLib.CButton buttonAdd;
        private CButtonLib.CButton buttonRemove;
        private CustomGroupBox portIgnoreGrouper;
        private CButtonLib.CButton buttonClose;
        private CustomComboBox portIgnoreList;
        private Label igPorts;
        private Label avPorts;

        /// <summary>
        /// Builds the controls and wires the Click, Load and FormClosing handlers, loading the icon
        /// and tracker rectangles from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CButtonLib.DesignerRectTracker designerRectTracker7 = new CButtonLib.DesignerRectTracker();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortSettingsAdvanced));
            CButtonLib.DesignerRectTracker designerRectTracker8 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker1 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker2 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker3 = new CButtonLib.DesignerRectTracker();
            CButtonLib.DesignerRectTracker designerRectTracker4 = new CButtonLib.DesignerRectTracker();
            this.buttonClose = new CButtonLib.CButton();
            this.portIgnoreGrouper = new CustomGroupBox();
            this.portIgnoreList = new CustomComboBox();
            this.addPortIgnoreList = new CustomComboBox();
            this.buttonRemove = new CButtonLib.CButton();
            this.buttonAdd = new CButtonLib.CButton();
            this.avPorts = new Label();
            this.igPorts = new Label();
            this.portIgnoreGrouper.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BorderColor = System.Drawing.Color.Black;
            designerRectTracker7.IsActive = false;
            designerRectTracker7.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker7.TrackerRectangle")));
            this.buttonClose.CenterPtTracker = designerRectTracker7;
            this.buttonClose.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.buttonClose.Corners.All = ((short)(10));
            this.buttonClose.Corners.LowerLeft = ((short)(10));
            this.buttonClose.Corners.LowerRight = ((short)(10));
            this.buttonClose.Corners.UpperLeft = ((short)(10));
            this.buttonClose.Corners.UpperRight = ((short)(10));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.FillType = CButtonLib.CButton.eFillType.Solid;
            this.buttonClose.FocalPoints.CenterPtX = 0.12F;
            this.buttonClose.FocalPoints.CenterPtY = 1F;
            this.buttonClose.FocalPoints.FocusPtX = 0F;
            this.buttonClose.FocalPoints.FocusPtY = 0F;
            designerRectTracker8.IsActive = false;
            designerRectTracker8.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker8.TrackerRectangle")));
            this.buttonClose.FocusPtTracker = designerRectTracker8;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.ImageIndex = 0;
            this.buttonClose.Location = new System.Drawing.Point(12, 162);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 21);
            this.buttonClose.TabIndex = 24;
            this.buttonClose.Text = "Close";
            this.buttonClose.TextShadowShow = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // portIgnoreGrouper
            // 
            this.portIgnoreGrouper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.portIgnoreGrouper.Controls.Add(this.igPorts);
            this.portIgnoreGrouper.Controls.Add(this.avPorts);
            this.portIgnoreGrouper.Controls.Add(this.portIgnoreList);
            this.portIgnoreGrouper.Controls.Add(this.addPortIgnoreList);
            this.portIgnoreGrouper.Controls.Add(this.buttonRemove);
            this.portIgnoreGrouper.Controls.Add(this.buttonAdd);
            this.portIgnoreGrouper.Location = new System.Drawing.Point(12, 12);
            this.portIgnoreGrouper.Name = "portIgnoreGrouper";
            this.portIgnoreGrouper.Size = new System.Drawing.Size(315, 112);
            this.portIgnoreGrouper.TabIndex = 24;
            this.portIgnoreGrouper.TabStop = false;
            this.portIgnoreGrouper.Text = "Port Exclusion Settings";
            // 
            // portIgnoreList
            // 
            this.portIgnoreList.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.portIgnoreList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.portIgnoreList.ForeColor = System.Drawing.Color.Orange;
            this.portIgnoreList.FormattingEnabled = true;
            this.portIgnoreList.Implemented = false;
            this.portIgnoreList.Location = new System.Drawing.Point(92, 61);
            this.portIgnoreList.Name = "portIgnoreList";
            this.portIgnoreList.Size = new System.Drawing.Size(121, 21);
            this.portIgnoreList.TabIndex = 24;
            this.portIgnoreList.Click += new EventHandler(this.portIgnoreList_Click);
            // 
            // addPortIgnoreList
            // 
            this.addPortIgnoreList.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.addPortIgnoreList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.addPortIgnoreList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.addPortIgnoreList.FormattingEnabled = true;
            this.addPortIgnoreList.Implemented = false;
            this.addPortIgnoreList.Location = new System.Drawing.Point(92, 34);
            this.addPortIgnoreList.Name = "addPortIgnoreList";
            this.addPortIgnoreList.Size = new System.Drawing.Size(121, 21);
            this.addPortIgnoreList.TabIndex = 0;
            this.addPortIgnoreList.Click += new System.EventHandler(this.addPortIgnoreList_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.BackColor = System.Drawing.Color.Transparent;
            this.buttonRemove.BorderColor = System.Drawing.Color.Black;
            designerRectTracker1.IsActive = false;
            designerRectTracker1.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker1.TrackerRectangle")));
            this.buttonRemove.CenterPtTracker = designerRectTracker1;
            this.buttonRemove.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.buttonRemove.Corners.All = ((short)(10));
            this.buttonRemove.Corners.LowerLeft = ((short)(10));
            this.buttonRemove.Corners.LowerRight = ((short)(10));
            this.buttonRemove.Corners.UpperLeft = ((short)(10));
            this.buttonRemove.Corners.UpperRight = ((short)(10));
            this.buttonRemove.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonRemove.FillType = CButtonLib.CButton.eFillType.Solid;
            this.buttonRemove.FocalPoints.CenterPtX = 0F;
            this.buttonRemove.FocalPoints.CenterPtY = 0.6956522F;
            this.buttonRemove.FocalPoints.FocusPtX = 0F;
            this.buttonRemove.FocalPoints.FocusPtY = 0F;
            designerRectTracker2.IsActive = false;
            designerRectTracker2.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker2.TrackerRectangle")));
            this.buttonRemove.FocusPtTracker = designerRectTracker2;
            this.buttonRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRemove.ForeColor = System.Drawing.Color.Black;
            this.buttonRemove.ImageIndex = 0;
            this.buttonRemove.Location = new System.Drawing.Point(219, 61);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 21);
            this.buttonRemove.TabIndex = 23;
            this.buttonRemove.Text = "Include";
            this.buttonRemove.TextShadowShow = false;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.BackColor = System.Drawing.Color.Transparent;
            this.buttonAdd.BorderColor = System.Drawing.Color.Black;
            designerRectTracker3.IsActive = false;
            designerRectTracker3.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker3.TrackerRectangle")));
            this.buttonAdd.CenterPtTracker = designerRectTracker3;
            this.buttonAdd.ColorFillSolid = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(166)))), ((int)(((byte)(235)))));
            this.buttonAdd.Corners.All = ((short)(10));
            this.buttonAdd.Corners.LowerLeft = ((short)(10));
            this.buttonAdd.Corners.LowerRight = ((short)(10));
            this.buttonAdd.Corners.UpperLeft = ((short)(10));
            this.buttonAdd.Corners.UpperRight = ((short)(10));
            this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAdd.FillType = CButtonLib.CButton.eFillType.Solid;
            this.buttonAdd.FocalPoints.CenterPtX = 0.12F;
            this.buttonAdd.FocalPoints.CenterPtY = 1F;
            this.buttonAdd.FocalPoints.FocusPtX = 0F;
            this.buttonAdd.FocalPoints.FocusPtY = 0F;
            designerRectTracker4.IsActive = false;
            designerRectTracker4.TrackerRectangle = ((System.Drawing.RectangleF)(resources.GetObject("designerRectTracker4.TrackerRectangle")));
            this.buttonAdd.FocusPtTracker = designerRectTracker4;
            this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.ForeColor = System.Drawing.Color.Black;
            this.buttonAdd.ImageIndex = 0;
            this.buttonAdd.Location = new System.Drawing.Point(219, 34);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 21);
            this.buttonAdd.TabIndex = 22;
            this.buttonAdd.Text = "Exclude";
            this.buttonAdd.TextShadowShow = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // avPorts
            // 
            this.avPorts.AutoSize = true;
            this.avPorts.Location = new System.Drawing.Point(7, 37);
            this.avPorts.Name = "avPorts";
            this.avPorts.Size = new System.Drawing.Size(66, 13);
            this.avPorts.TabIndex = 25;
            this.avPorts.Text = "Active ports:";
            // 
            // igPorts
            // 
            this.igPorts.AutoSize = true;
            this.igPorts.Location = new System.Drawing.Point(8, 64);
            this.igPorts.Name = "igPorts";
            this.igPorts.Size = new System.Drawing.Size(81, 13);
            this.igPorts.TabIndex = 26;
            this.igPorts.Text = "Excluded Ports:";
            // 
            // PortSettingsAdvanced
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(339, 197);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.portIgnoreGrouper);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PortSettingsAdvanced";
            this.Text = "Port Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PortSettingsAdvanced_FormClosing);
            this.Load += new System.EventHandler(this.PortSettingsAdvanced_Load);
            this.portIgnoreGrouper.ResumeLayout(false);
            this.portIgnoreGrouper.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
