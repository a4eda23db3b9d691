namespace belvoRix.GUI
{
    partial class MultilineMDPLLevel2Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.operationModesMLDControl1 = new belvoRix.GUI.OperationModesMLDControl();
            this.measuredControl1 = new belvoRix.GUI.MeasuredControl();
            this.multilineAutostartControl1 = new belvoRix.GUI.MultilineAutostartControl();
            this.SuspendLayout();
            // 
            // operationModesMLDControl1
            // 
            this.operationModesMLDControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.operationModesMLDControl1.BackColor = System.Drawing.Color.Transparent;
            this.operationModesMLDControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.operationModesMLDControl1.Location = new System.Drawing.Point(6, 83);
            this.operationModesMLDControl1.Name = "operationModesMLDControl1";
            this.operationModesMLDControl1.Size = new System.Drawing.Size(416, 240);
            this.operationModesMLDControl1.TabIndex = 7;
            // 
            // measuredControl1
            // 
            this.measuredControl1.BackColor = System.Drawing.Color.Transparent;
            this.measuredControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.measuredControl1.Location = new System.Drawing.Point(6, 408);
            this.measuredControl1.Name = "measuredControl1";
            this.measuredControl1.Size = new System.Drawing.Size(416, 67);
            this.measuredControl1.TabIndex = 9;
            // 
            // multilineAutostartControl1
            // 
            this.multilineAutostartControl1.BackColor = System.Drawing.Color.Transparent;
            this.multilineAutostartControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.multilineAutostartControl1.Location = new System.Drawing.Point(6, 329);
            this.multilineAutostartControl1.Margin = new System.Windows.Forms.Padding(0);
            this.multilineAutostartControl1.Name = "multilineAutostartControl1";
            this.multilineAutostartControl1.Size = new System.Drawing.Size(130, 76);
            this.multilineAutostartControl1.TabIndex = 10;
            // 
            // MultilineMDPLLevel2Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = false;
            this.Controls.Add(this.multilineAutostartControl1);
            this.Controls.Add(this.measuredControl1);
            this.Controls.Add(this.operationModesMLDControl1);
            this.Name = "MultilineMDPLLevel2Form";
            this.Size = new System.Drawing.Size(425, 481);
            this.Controls.SetChildIndex(this.operationModesMLDControl1, 0);
            this.Controls.SetChildIndex(this.measuredControl1, 0);
            this.Controls.SetChildIndex(this.multilineAutostartControl1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private OperationModesMLDControl operationModesMLDControl1;
        private MeasuredControl measuredControl1;
        private MultilineAutostartControl multilineAutostartControl1;
    }
}
