/*
 * Shows a fixed-size dialog that lists command names beside their descriptions, taken from the
 * command collection given to the constructor. The list is rebuilt on every activation and on
 * AuthChg. Entries flagged SecretHelp appear only while loggedIn is true. A user close only hides
 * the form, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraTo.Laser;

namespace SelraTo.Gui
{
    public class LogCliHelp : Form
    {
        private IContainer components;
        private GroupBox groupBox1;
        private Button buttonClose;
        private RichTextBox richTextBoxCliHelp;
        private bool loggedIn;
        private ICollection<CommandInfo> _commands;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            richTextBoxCliHelp = new RichTextBox();
            buttonClose = new Button();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(richTextBoxCliHelp);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(329, 279);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Valid Commands";
            // 
            // richTextBoxCliHelp
            // 
            richTextBoxCliHelp.BackColor = SystemColors.Control;
            richTextBoxCliHelp.BorderStyle = BorderStyle.None;
            richTextBoxCliHelp.Location = new Point(6, 19);
            richTextBoxCliHelp.Name = "richTextBoxCliHelp";
            richTextBoxCliHelp.ReadOnly = true;
            richTextBoxCliHelp.Size = new Size(317, 254);
            richTextBoxCliHelp.TabIndex = 0;
            richTextBoxCliHelp.Text = "";
            // 
            // buttonClose
            // 
            buttonClose.Location = new Point(139, 306);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(75, 23);
            buttonClose.TabIndex = 1;
            buttonClose.Text = "Close";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // LogCliHelp
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(353, 341);
            ControlBox = false;
            Controls.Add(buttonClose);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "LogCliHelp";
            Text = "Log Command Line Help";
            Activated += new EventHandler(LogCliHelp_Activated);
            FormClosing += new FormClosingEventHandler(LogCliHelp_FormClosing);
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Write-only, and setting it does not redraw the list, so callers follow it with AuthChg
        /// or wait for the next activation.
        /// </summary>
        public bool LoggedIn
        {
            set { loggedIn = value; }
        }

        public LogCliHelp(bool loggedin, ICollection<CommandInfo> commands)
        {
            InitializeComponent();
            loggedIn = loggedin;
            this._commands = commands;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// User closes are cancelled and the form is only hidden, keeping the instance and its
        /// command collection alive; other close reasons still proceed after the Hide.
        /// </summary>
        private void LogCliHelp_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
            Hide();
        }


        private void FillHelpList()
        {
            richTextBoxCliHelp.Clear();
            // Find length of longest command
            int maxwidth = 0;
            // The width is measured over every command, hidden secret ones included, so the column
            // stays the same whether or not the user is logged in.
            foreach (var c in _commands)
            {
                int len = c.Name.Length;
                if (len > maxwidth)
                    maxwidth = len;
            }
            maxwidth += 2; // Add 2 spaces as a gap

            
            foreach (var c in _commands)
            {
                if (!c.SecretHelp || loggedIn)
                {
                    Font oldf = richTextBoxCliHelp.SelectionFont;
                    Color oldcol = richTextBoxCliHelp.SelectionColor;

                    richTextBoxCliHelp.SelectionFont 
                        = new Font("Courier New", 10, FontStyle.Bold);
                    richTextBoxCliHelp.SelectionColor = Color.Blue;
                    string w = c.Name;
                    int tocopy = w.Length;
                    // Pads the name to maxwidth from a fixed run of spaces: with a longest name of
                    // 6 characters maxwidth is 8, so "on" gets 6 spaces.
                    w += "                                ".Substring(0, maxwidth - tocopy);
                    richTextBoxCliHelp.AppendText(w);

                    // Restoring the saved font and colour before appending gives the description
                    // the box's earlier formatting instead of bold blue Courier.
                    richTextBoxCliHelp.SelectionFont = oldf;
                    richTextBoxCliHelp.SelectionColor = oldcol;
                    richTextBoxCliHelp.AppendText(c.Info + "\r");
                }
            }
            richTextBoxCliHelp.Find("?");

            richTextBoxCliHelp.DeselectAll();
        }

        private void LogCliHelp_Activated(object sender, EventArgs e)
        {
            FillHelpList();
        }

        public void AuthChg()
        {
            FillHelpList();
        }
    }
}
