/*
 * Double-buffered FlowLayoutPanel that owns a component container. It disposes that container
 * together with itself.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace belvoRix
{
    public class CustomFlowLayoutPanel : FlowLayoutPanel
    {
        private IContainer components;

        public CustomFlowLayoutPanel()
        {
            base.DoubleBuffered = true;
            InitializeComponent();
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Disposes the container only on explicit disposal, then runs the base panel cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }
}
