namespace belvoRix.GUI
{
    partial class MultilineMLDLevel2Form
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
            this.operationModesMLDControl1.TabIndex = 3;
            // 
            // MultilineMLDLevel2Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.operationModesMLDControl1);
            this.Name = "MultilineMLDLevel2Form";
            this.Size = new System.Drawing.Size(425, 346);
            this.Controls.SetChildIndex(this.operationModesMLDControl1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private OperationModesMLDControl operationModesMLDControl1;
    }
}
